// Stand-in for the Unity engine, the host program (not rebuilt): objects, components and the frame loop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            GameObject.all.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object =>
            FindObjectsOfType<T>(includeInactive).FirstOrDefault();

        /// <summary>
        /// This stub destroys at once, unlike Unity, which delays the actual destruction until
        /// after the current Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                GameObject.all.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
                g.children.ForEach(Destroy);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
        }

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        readonly GameObject parent;
        internal bool kept;

        /// <summary>
        /// In this stub the second parameter is a parent; Unity's GameObject constructor takes
        /// component types there and sets parents through Transform.
        /// </summary>
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            parent?.children.Add(this);
            all.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);
        internal bool keptOnLoad => kept || parent != null && parent.keptOnLoad;
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// This stub does not call Awake here, unlike Unity, which calls it during AddComponent on
        /// an active object; here Awake waits for the next Engine frame or scene load.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
    }

    /// <summary>
    /// The engine's frame loop: Awake, then Start once, then Update, on the behaviours of active
    /// objects, found by name as Unity does.
    /// </summary>
    public static class Engine
    {
        public static void RunFrame()
        {
            Awake();
            Run("Start", b => !b.started && (b.started = true));
            Run("Update", b => true);
        }

        internal static void Awake() => Run("Awake", b => !b.awoken && (b.awoken = true));

        /// <summary>Ends the running game: every object is destroyed.</summary>
        public static void Quit() => GameObject.all.ToList().ForEach(Object.Destroy);

        static void Run(string method, System.Func<MonoBehaviour, bool> due)
        {
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (b == null || !b.gameObject.activeInHierarchy || !due(b))
                    continue;
                for (var type = b.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, System.Type.EmptyTypes);
                    if (m != null)
                    {
                        m.Invoke(b, null);
                        break;
                    }
                }
            }
        }
    }
}
