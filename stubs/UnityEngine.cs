// A plain stand-in of the Unity engine: what src/ calls, plus AddComponent and Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class WaitForEndOfFrame { }
    public enum KeyCode { Escape }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
        /// <summary>
        /// Exact comparison, unlike Unity, whose Vector3 == allows a tiny tolerance.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 && this == (Vector3)o;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Copies only top-level components, shallowly and without calling Awake, unlike Unity,
        /// which clones the whole hierarchy and wakes the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
                if (!(c is Transform)) copy.Add((Component)c.MemberwiseClone());
            return copy;
        }
        /// <summary>
        /// Removes the object at once, unlike Unity, which destroys at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject g)
        {
            GameObject.scene.Remove(g);
            g.transform.SetParent(null);
        }
        /// <summary>
        /// Also finds components on inactive objects, unlike Unity's default.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Component => GameObject.scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new();
        internal List<Component> components = new();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            scene.Add(this);
        }
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            T c = Add(new T());
            Engine.Call(c, "Awake");
            return c;
        }
        internal T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        Transform m_parent;
        List<Transform> children = new();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Adds parent offsets only, ignoring parent scale and rotation, which Unity applies.
        /// </summary>
        public Vector3 position => m_parent == null ? localPosition : m_parent.position + localPosition;
        public Transform parent { get => m_parent; set => SetParent(value); }
        /// <summary>
        /// Keeps localPosition, unlike Unity's SetParent, which by default keeps the world
        /// position.
        /// </summary>
        public void SetParent(Transform p)
        {
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = p;
            if (p != null) p.children.Add(this);
        }
        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static KeyCode[] keys = { };
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        /// <summary>
        /// Only clears the objects and records the name; Unity would also load the scene's own
        /// objects.
        /// </summary>
        public static void LoadLevel(string name)
        {
            GameObject.scene.Clear();
            loadedLevelName = name;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Engine
    {
        static List<IEnumerator> endOfFrame = new();
        static HashSet<MonoBehaviour> started = new();
        // Awake, Start and Update are private in the game's behaviours.
        internal static void Call(object o, string method) => o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(o, null);
        // Any yield waits for the end of the frame.
        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext()) endOfFrame.Add(routine);
        }
        // One frame of the player loop.
        public static void Frame(float seconds, params KeyCode[] keysDown)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Input.keys = keysDown;
            List<MonoBehaviour> live = GameObject.scene.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live)
                if (started.Add(b)) Call(b, "Start");
            foreach (MonoBehaviour b in live)
                if (GameObject.scene.Contains(b.gameObject)) Call(b, "Update");
            List<IEnumerator> waiting = endOfFrame;
            endOfFrame = new();
            waiting.ForEach(Step);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour { public float value; }
    public class Text : MonoBehaviour { public string text; }
}
