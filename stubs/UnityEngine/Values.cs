// Stand-in for the Unity engine: vectors, maths, time, random numbers, input and quitting, with
// only the members that the scripts of src/ and the example use.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>Kept as Euler angles in degrees, which is all that the scripts turn.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

        /// <summary>Adds the angles, which composes the turns about z that the scripts make.</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { eulerAngles = a.eulerAngles + b.eulerAngles };
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)System.Math.Sin(f);
    }

    /// <summary>One seeded generator, so the same input gives the same run.</summary>
    public static class Random
    {
        private static System.Random generator = new System.Random(0);

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>The top is left out.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { Space, Escape }

    /// <summary>Holds one frame's key and button presses, and the axes until they are set again.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
        public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }

        public static void Quit() => quitRequested = true;
    }
}
