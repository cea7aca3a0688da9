// Stand-in for Unity's UnityEngine.GameObject (engine not available here): a node of the live object
// tree holding its components, with active state and component lookup.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;          // part of the running scene (false for asset templates)
        internal bool wasActive;     // activeInHierarchy as last seen by EngineLoop.Refresh
        bool selfActive = true;
        Transform tf;

        public GameObject(string name) : this(name, true, false) { }

        internal GameObject(string name, bool live, bool rect)
        {
            this.name = name;
            tf = rect ? new RectTransform() : new Transform();
            Attach(tf);
            if (live) EngineLoop.MakeLive(this);
        }

        public Transform transform { get { return tf; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get { return selfActive && (tf.parent == null || tf.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            selfActive = value;
            EngineLoop.Refresh(this);
        }

        internal void SetActiveRaw(bool value) { selfActive = value; }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return tf;
            if (type == typeof(RectTransform))
            {
                if (tf is RectTransform) return tf;
                var rt = new RectTransform();
                rt.TakeOver(tf);
                components[components.IndexOf(tf)] = rt;
                rt.go = this;
                tf = rt;
                return rt;
            }
            // [RequireComponent] and [DisallowMultipleComponent] are not honoured here. Unity adds
            // the required components first and refuses a second component of a disallowed type.
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (live) EngineLoop.Added(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T) return (T)(object)c;
            return default(T);
        }

        internal Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = new List<T>();
            Collect(all, includeInactive, true);
            return all.Count > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var all = new List<T>();
            Collect(all, includeInactive, false);
            return all.ToArray();
        }

        void Collect<T>(List<T> into, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in components)
            {
                if (c is T) { into.Add((T)(object)c); if (firstOnly) return; }
            }
            foreach (Transform child in tf)
            {
                child.gameObject.Collect(into, includeInactive, firstOnly);
                if (firstOnly && into.Count > 0) return;
            }
        }

        public static GameObject Find(string name) { return EngineLoop.Find(name); }
    }
}
