// Plain stand-in for the Unity engine, not the engine: the objects, math, animation, input,
// physics and application members that the game's scripts call, behaving as they expect.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>A clone of the original named "original(Clone)", live in the scene at that position.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Unity copies the original with all its components; this stub makes a new object that
            // holds only a Transform, so a T other than GameObject comes back null.
            var go = new GameObject(original.name + "(Clone)");
            go.transform.position = position;
            go.transform.rotation = rotation;
            Engine.objects.Add(go);
            Engine.Report("spawn " + go.name + " at " + position);
            return go as T;
        }

        /// <summary>
        /// Unity removes the object after the current update and also destroys a component passed
        /// in; this stub ignores anything but a GameObject and removes it at once, calling
        /// OnDestroy right away.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is GameObject go) || go.destroyed) return;
            go.destroyed = true;
            Engine.objects.Remove(go);
            Engine.Report("destroy " + go.name);
            go.SendMessage("OnDestroy", null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
        }

        /// <summary>
        /// Unity runs a new behaviour's Awake inside AddComponent; this stub only creates and
        /// attaches the component.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method, private or public, on each of this object's behaviours.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Engine.Report(message?.ToString());
    }

    public class Animation : Behaviour
    {
        string clip;

        public void CrossFade(string animation)
        {
            if (clip == animation) return;
            clip = animation;
            Engine.Report(name + " plays " + animation);
        }

        public bool IsPlaying(string animation) => clip == animation;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) == value) return;
            bools[name] = value;
            Engine.Report(this.name + " sets " + name + " " + value);
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion { }

    public static class Mathf
    {
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static float value => (float)rng.NextDouble();
        public static void InitState(int seed) => rng = new System.Random(seed);
    }

    public static class Time
    {
        /// <summary>
        /// Unity measures deltaTime each frame and does not let scripts set it; here it is a fixed,
        /// settable 1/60 second.
        /// </summary>
        public static float deltaTime { get; set; } = 1f / 60;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches => (Touch[])Engine.touches.Clone();
        public static int touchCount => Engine.touches.Length;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
            Engine.Report("quit");
        }

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int buildIndex;
        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static Scene GetActiveScene() => new Scene { buildIndex = buildIndex };
    }
}

// Namespaces that some scripts import and use nothing from.
namespace UnityEngine.UI { public static class Namespace { } }
namespace UnityEngine.EventSystems { public static class Namespace { } }
