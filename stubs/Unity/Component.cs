// Stand-in for Unity's UnityEngine.Component and UnityEngine.Behaviour (engine not available here).
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go == null ? null : go.transform; } }

        public override string name
        {
            get { return go == null ? base.name : go.name; }
            set { if (go == null) base.name = value; else go.name = value; }
        }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled { get { return on; } set { on = value; } }

        /// <summary>
        /// This is internal here, while Unity exposes isActiveAndEnabled publicly.
        /// </summary>
        internal bool isActiveAndEnabled { get { return on && go != null && go.activeInHierarchy; } }
    }
}
