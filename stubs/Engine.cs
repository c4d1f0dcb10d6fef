// Plain stand-in for the Unity engine, not the engine: the host's side of it. It builds a scene
// from the game's scripts, runs frames (Start, Update, OnGUI, then a pending scene load), takes
// touches, IMGUI clicks and collisions from whoever drives it, and writes its events as lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static int frame;
        public static TextWriter Out = Console.Out;
        /// <summary>Live objects of the current scene, in the order they were created.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Touch[] touches = new Touch[0];
        /// <summary>Screen points tapped on the IMGUI layer, for the next OnGUI pass.</summary>
        public static readonly List<Vector2> clicks = new List<Vector2>();
        /// <summary>What the last OnGUI pass drew: boxes and buttons with their visible screen rect.</summary>
        public static readonly List<(string what, Rect rect)> drawn = new List<(string, Rect)>();
        public static int? pendingScene;
        public static bool quit;

        public static void Report(string line) => Out.WriteLine(frame + ": " + line);

        /// <summary>
        /// Unloads the current scene and builds one object per script, named after it, at its x. The
        /// scene is not one of the build's, so its build index is -1.
        /// </summary>
        public static GameObject[] Load(params (Type script, float x)[] scripts)
        {
            Unload();
            SceneManagement.SceneManager.buildIndex = -1;
            return scripts.Select(s => Place(s.script, s.x)).ToArray();
        }

        static GameObject Place(Type script, float x)
        {
            var go = new GameObject(script.Name);
            go.transform.position = new Vector3(x, 0, 0);
            var anim = go.AddComponent(typeof(Animation));
            go.AddComponent(typeof(Animator));
            var behaviour = go.AddComponent(script);
            foreach (var f in script.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.FieldType == typeof(Animation)) f.SetValue(behaviour, anim);
                if (f.FieldType == typeof(GameObject)) f.SetValue(behaviour, new GameObject(f.Name));
                if (f.FieldType == typeof(Texture2D)) f.SetValue(behaviour, new Texture2D { name = f.Name });
                if (f.FieldType == typeof(GUIStyle)) f.SetValue(behaviour, new GUIStyle { name = f.Name });
            }
            objects.Add(go);
            return go;
        }

        public static void Unload()
        {
            foreach (var go in objects.ToArray()) Object.Destroy(go);
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n && !quit; i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var b in Behaviours()) Call(b, "Update", null);
            drawn.Clear();
            foreach (var b in Behaviours()) Call(b, "OnGUI", null);
            clicks.Clear();
            touches = touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => new Touch { phase = TouchPhase.Stationary, position = t.position }).ToArray();
            if (pendingScene is int scene)
            {
                pendingScene = null;
                Unload();
                SceneManagement.SceneManager.buildIndex = scene;
                Report("load scene " + scene);
            }
        }

        /// <summary>A collision: OnCollisionEnter on the target from a collider with that name.</summary>
        public static void Hit(GameObject target, string collider) =>
            target.SendMessage("OnCollisionEnter", new Collision(new GameObject(collider)));

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();

        internal static void Call(MonoBehaviour b, string method, object value)
        {
            if (b.gameObject.destroyed && method != "OnDestroy") return;
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Report(b.GetType().Name + "." + method + ": " + e.InnerException); }
        }
    }
}
