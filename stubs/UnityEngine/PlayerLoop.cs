// Stand-in for the Unity engine: the player loop that calls the scripts (Start, Update, trigger and
// collision messages, Destroy, scene loads), as shared/JOBS.md describes it, and the scene manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly Dictionary<GameObject, int> doomed = new Dictionary<GameObject, int>();
        internal static string sceneToLoad;
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Forgets every object, even those kept across loads, and builds the named scene.</summary>
        public static void Begin(string scene)
        {
            objects.Clear();
            kept.Clear();
            doomed.Clear();
            touching.Clear();
            sceneToLoad = null;
            Time.frameCount = 0;
            Application.quitRequested = false;
            SceneManager.Build(scene);
        }

        /// <summary>Runs one frame, then forgets its key and button presses.</summary>
        public static void Step()
        {
            Time.frameCount++;
            RunStarts();
            Physics();
            // Only Update is sent, and physics runs once a frame; unlike Unity, FixedUpdate and
            // LateUpdate are never called.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                Send(behaviour, "Update", null);
            }
            RunStarts();
            foreach (GameObject obj in doomed.Where(d => d.Value <= Time.frameCount).Select(d => d.Key).ToList())
            {
                Remove(o => IsUnder(o.transform, obj.transform));
            }
            if (sceneToLoad != null)
            {
                Remove(o => !kept.Contains(o.transform.root.gameObject));
                SceneManager.Build(sceneToLoad);
                sceneToLoad = null;
            }
            Input.keysDown.Clear();
            Input.buttonsDown.Clear();
        }

        private static bool IsUnder(Transform t, Transform ancestor) => t != null && (t == ancestor || IsUnder(t.parent, ancestor));

        private static void Remove(Predicate<GameObject> match)
        {
            foreach (GameObject obj in objects.Where(o => match(o)).ToList())
            {
                objects.Remove(obj);
                kept.Remove(obj);
                doomed.Remove(obj);
            }
        }

        private static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        private static void RunStarts()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
        }

        /// <summary>Box overlap: trigger messages when either box is a trigger, collision ones otherwise.</summary>
        private static void Physics()
        {
            // Unlike Unity, contacts need no Rigidbody2D, and OnTriggerExit2D, OnCollisionStay2D
            // and OnCollisionExit2D are never sent.
            List<BoxCollider2D> boxes = objects.SelectMany(o => o.components).OfType<BoxCollider2D>().ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.transform.root == b.transform.root || !Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!touching.Contains((a, b)))
                    {
                        SendBoth(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                    }
                    if (trigger)
                    {
                        SendBoth(a, b, "OnTriggerStay2D");
                    }
                }
            }
            touching = now;
        }

        private static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
        }

        private static void SendBoth(Collider2D a, Collider2D b, string message)
        {
            SendTo(a, b, message);
            SendTo(b, a, message);
        }

        private static void SendTo(Collider2D receiver, Collider2D other, string message)
        {
            object argument = message == "OnCollisionEnter2D" ? new Collision2D { gameObject = other.gameObject } : other;
            foreach (MonoBehaviour behaviour in receiver.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, argument);
            }
        }

        /// <summary>Calls a message by name, as Unity does, when the behaviour's class declares it.</summary>
        private static void Send(MonoBehaviour behaviour, string message, object argument)
        {
            (Type, string) key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                method = messages[key] = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(behaviour, argument == null ? null : new[] { argument });
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string active;

        /// <summary>Names a scene and the code that builds its objects.</summary>
        public static void AddScene(string name, Action build) => builders[name] = build;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => PlayerLoop.sceneToLoad = sceneName;

        internal static void Build(string name)
        {
            active = name;
            // An unregistered name throws KeyNotFoundException here, where Unity's LoadScene logs
            // an error for a scene it cannot load.
            builders[name]();
        }
    }
}
