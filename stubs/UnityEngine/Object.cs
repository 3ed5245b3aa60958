// Stand-in for UnityEngine's Object, GameObject, Component, Behaviour and MonoBehaviour (Unity can't be
// had here): one scene list, components in creation order, Awake/Start/OnDestroy by name, cloning.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string m_name = "";

        public virtual string name { get => m_name; set => m_name = value; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject g) return (T)(Object)Clone(g, null);
            if (original is Component c) return (T)Clone(c.gameObject, c);
            // Any other Object is copied with MemberwiseClone, so its reference fields are shared
            // with the original; Unity's Instantiate copies the serialized data into new values
            // instead.
            var copy = (T)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var c = original as Component;
            var g = Clone(c ? c.gameObject : (GameObject)(Object)original, map, position, rotation);
            return (T)(c ? map[c] : g);
        }

        static Object Clone(GameObject g, Component c)
        {
            var map = new Dictionary<Object, Object>();
            var clone = Clone(g, map, g.transform.localPosition, g.transform.localRotation);
            return c ? map[c] : clone;
        }

        // Builds the whole copy, then copies fields (references into the copied hierarchy point at the
        // copies), then runs Awake on it.
        static GameObject Clone(GameObject g, Dictionary<Object, Object> map, Vector3 pos, Quaternion rot)
        {
            var pairs = new List<(Component, Component)>();
            var root = CloneTree(g, null, map, pairs);
            root.name = g.name + "(Clone)";
            root.transform.localPosition = pos;
            root.transform.localRotation = rot;
            foreach (var (src, dst) in pairs)
                for (var t = src.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(Host.Fields))
                        if (t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeFieldAttribute), false))
                            f.SetValue(dst, CopyValue(f.GetValue(src), map));
            Host.AwakeTree(root);
            return root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name) { tag = src.tag };
            g.m_active = src.activeSelf;
            map[src] = g;
            map[src.transform] = g.transform;
            if (parent is not null) g.transform.Link(parent);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (var k in src.transform.kids.ToArray()) CloneTree(k.gameObject, g.transform, map, pairs);
            return g;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            object Map(object e) => e is Object o && map.TryGetValue(o, out var m) ? m : e;
            if (v is Array a)
            {
                var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Map(a.GetValue(i)), i);
                return r;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                var r = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in l) r.Add(Map(e));
                return r;
            }
            return Map(v);
        }

        // Immediate. A GameObject goes with its children: OnDestroy first (for behaviours that had Awake;
        // parents still linked), then everything is marked destroyed and leaves the scene.
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                var all = new List<GameObject>();
                g.Collect(all);
                foreach (var o in all)
                    foreach (var c in o.comps.ToArray()) Host.OnDestroy(c);
                foreach (var o in all)
                {
                    o.destroyed = true;
                    foreach (var c in o.comps) c.destroyed = true;
                    Host.scene.Remove(o);
                }
                g.transform.parent?.kids.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform does nothing in this stub; Unity also refuses, but it
                // logs an error.
                if (c is Transform) return;
                Host.OnDestroy(c);
                c.destroyed = true;
                c.gameObject.comps.Remove(c);
            }
            else obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var g in Host.scene)
                if (g.activeInHierarchy)
                    foreach (var c in g.comps)
                        if (c is T t && !c.destroyed) return t;
            return null;
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            var g = obj as GameObject ?? (obj as Component)?.gameObject;
            if (!g) return;
            var t = g.transform;
            while (t.parent is not null) t = t.parent;
            t.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool m_active = true, inScene = true, kept;
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.scene.Add(this);
        }

        public bool activeSelf => m_active;
        public bool activeInHierarchy => m_active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            m_active = value;
            if (!was && activeInHierarchy) Host.AwakeTree(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour b) Host.behaviours.Add(b);
        }

        internal void Collect(List<GameObject> all)
        {
            all.Add(this);
            foreach (var k in transform.kids.ToArray()) k.gameObject.Collect(all);
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (c is MonoBehaviour b && activeInHierarchy && inScene) Host.Awake(b);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Host.Call(c, methodName, value, true);
        }

        public static GameObject Find(string name)
        {
            var path = name.TrimStart('/');
            int i = path.IndexOf('/');
            foreach (var g in Host.scene)
            {
                if (!g.activeInHierarchy) continue;
                if (i < 0) { if (g.name == path) return g; continue; }
                if (g.transform.parent is not null || g.name != path.Substring(0, i)) continue;
                var t = g.transform.Find(path.Substring(i + 1));
                if (t is not null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in Host.scene)
                if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);

        public T[] GetComponentsInChildren<T>()
        {
            var all = new List<GameObject>();
            go.Collect(all);
            var r = new List<T>();
            foreach (var g in all)
                if (g.activeInHierarchy)
                    foreach (var c in g.comps)
                        if (c is T t && !c.destroyed) r.Add(t);
            return r.ToArray();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so setting it runs no OnEnable or OnDisable, unlike Unity's
        /// Behaviour.enabled.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
