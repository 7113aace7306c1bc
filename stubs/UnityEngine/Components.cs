// Stand-in for the Unity engine: the built-in components that the scripts of src/ use, holding
// only the state that they set and read. Nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera main => Object.FindObjectOfType<Camera>();
    }

    public class Sprite : Object { }

    public class RuntimeAnimatorController : Object { }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
    }

    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public Dictionary<string, float> parameters { get; private set; } = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        internal override Component Clone()
        {
            Animator clone = (Animator)base.Clone();
            clone.parameters = new Dictionary<string, float>(parameters);
            return clone;
        }
    }

    public class AudioSource : Component
    {
        public bool enabled = true;
        public float volume = 1;
        public float pitch = 1;
    }

    public class Rigidbody2D : Component { }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box around the object's position; rotation is not taken into account.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }
}
