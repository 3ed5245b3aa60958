// Stand-in for the Unity player loop, Resources, Application and SceneManager (Unity can't be had
// here): Host is the engine's side, called by the example and the tests to run frames, register
// assets, make contacts and reset everything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(GameObject, GameObject)> contacts = new List<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static bool inFrame;

        public static List<GameObject> Objects => new List<GameObject>(scene);

        public static void Touch(GameObject a, GameObject b) => contacts.Add((a, b));

        public static void RunFrame()
        {
            inFrame = true;
            try
            {
                behaviours.RemoveAll(b => b.destroyed);
                for (bool any = true; any;)
                {
                    any = false;
                    foreach (var b in behaviours.ToArray())
                        if (b.awoken && !b.started && Live(b)) { b.started = any = true; Call(b, "Start"); }
                }
                // FixedUpdate runs exactly once per frame here, unlike Unity, where it runs zero
                // or more times per frame by the fixed timestep.
                Each("FixedUpdate");
                // Velocity only moves the position: no gravity, drag or collision response, unlike
                // Unity's Rigidbody.
                foreach (var g in scene.ToArray())
                    foreach (var c in g.comps.ToArray())
                        if (c is Rigidbody rb && !rb.destroyed && g.activeInHierarchy) rb.transform.position += rb.velocity * Time.deltaTime;
                var touched = contacts.ToArray();
                contacts.Clear();
                foreach (var (a, b) in touched)
                {
                    if (!a || !b || !a.activeInHierarchy || !b.activeInHierarchy) continue;
                    // Contacts come only from Touch, need no colliders and last one frame; only
                    // OnCollisionStay is sent, never OnCollisionEnter or OnCollisionExit as in
                    // Unity.
                    a.SendMessage("OnCollisionStay", new Collision(b));
                    if (b) b.SendMessage("OnCollisionStay", new Collision(a));
                }
                Each("Update");
                Each("LateUpdate");
                foreach (var g in scene.ToArray())
                    foreach (var c in g.comps)
                        if (c is Animator an) an.EndFrame();
                Input.EndFrame();
                Time.frameCount++;
            }
            finally { inFrame = false; }
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.go.inScene && b.go.activeInHierarchy;

        static void Each(string method)
        {
            foreach (var b in behaviours.ToArray())
                if (b.started && Live(b)) Call(b, method);
        }

        // Destroys everything, kept objects and registered assets too, and resets the engine's state.
        public static void Clear()
        {
            inFrame = false;
            foreach (var g in scene.ToArray())
                if (g.transform.parent is null) Object.Destroy(g);
            foreach (var (_, asset) in Resources.assets) Object.Destroy(asset);
            foreach (var g in scene.ToArray()) Object.Destroy(g);
            scene.Clear();
            behaviours.Clear();
            contacts.Clear();
            Resources.assets.Clear();
            Input.EndFrame();
            Input.mousePosition = Vector3.zero;
            SceneManagement.SceneManager.active = "";
            Cursor.visible = true;
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
        }

        // Awake for the not yet awoken behaviours of g and its descendants that are active in the scene.
        internal static void AwakeTree(GameObject g)
        {
            if (!g.inScene) return;
            var all = new List<GameObject>();
            g.Collect(all);
            foreach (var o in all)
                foreach (var c in o.comps.ToArray())
                    if (c is MonoBehaviour b && !b.awoken && !b.destroyed && o.activeInHierarchy) Awake(b);
        }

        internal static void OnDestroy(Component c)
        {
            if (c is not MonoBehaviour b || !b.awoken || b.destroyed) return;
            try { Call(b, "OnDestroy"); }
            catch (Exception e) { Console.WriteLine("Exception in " + b.GetType().Name + ".OnDestroy: " + e.Message); }
        }

        // Calls the instance method of that name (any access, inherited too) with the value when it
        // takes one parameter, else with none. False when there is none.
        internal static bool Call(object target, string name, object value = null, bool withArg = false)
        {
            var type = target.GetType();
            if (!methods.TryGetValue((type, name, withArg), out var m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    foreach (var mi in t.GetMethods(Fields))
                        if (mi.Name == name && mi.GetParameters().Length <= 1 && (m == null || mi.GetParameters().Length == (withArg ? 1 : 0)))
                            m = mi;
                methods[(type, name, withArg)] = m;
            }
            if (m == null) return false;
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
            return true;
        }
    }

    public static class Resources
    {
        internal static readonly List<(string path, Object asset)> assets = new List<(string, Object)>();

        public static T Load<T>(string path) where T : Object
        {
            foreach (var (p, a) in assets)
                if (p == path && a is T t && t) return t;
            return null;
        }

        // A registered GameObject leaves the scene (no Start or Update, not found) and stays a template.
        public static void Register(string path, Object asset)
        {
            assets.Add((path, asset));
            if (asset is not GameObject g) return;
            var all = new List<GameObject>();
            g.Collect(all);
            foreach (var o in all) { o.inScene = false; Host.scene.Remove(o); }
        }
    }

    public static class Application
    {
        static string path;
        public static string streamingAssetsPath
        {
            get => path ?? Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
            // Settable here, unlike Unity's read-only property; unset, it is StreamingAssets under
            // the working directory, not under the player's data folder.
            set => path = value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() => new Scene(active);

        // Immediate: every scene object not kept by DontDestroyOnLoad goes.
        public static void LoadScene(string name)
        {
            // Objects go and the name changes at once, and no objects of the new scene are built,
            // unlike Unity, whose LoadScene completes in the next frame.
            foreach (var g in Host.scene.ToArray())
                if (g.transform.parent is null && !g.kept) Object.Destroy(g);
            active = name;
        }
    }
}
