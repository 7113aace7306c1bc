// Stand-in for the Unity engine: objects, components and behaviours, with only the members that
// the scripts of src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0)
        {
            // The delay becomes whole frames at the fixed 1/60 s step (t = 0.5 gives 30 frames),
            // where Unity waits t seconds of game time.
            PlayerLoop.doomed[obj] = Time.frameCount + (int)Math.Round(t / Time.deltaTime);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            PlayerLoop.kept.Add(target);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.objects.SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        private GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
            {
                PlayerLoop.objects.Add(this);
            }
        }

        /// <summary>A prefab is outside every scene: it is never updated and only copied.</summary>
        public static GameObject CreatePrefab(string name)
        {
            return new GameObject(name, false);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (GameObject child in PlayerLoop.objects.Where(o => o.transform.parent == transform).ToList())
            {
                child.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Transform parent { get; set; }
        internal Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; }

        /// <summary>Children follow their parent's position.</summary>
        public Vector3 position
        {
            // Only the parent's position is added, unlike Unity, where the parent's rotation and
            // scale also move a child.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        internal Transform root => parent == null ? this : parent.root;

        public void Rotate(Vector3 eulers)
        {
            rotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            // Writes straight to standard output, where Unity's print logs through Debug.Log.
            Console.WriteLine(message);
        }
    }
}
