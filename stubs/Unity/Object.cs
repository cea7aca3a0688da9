// Stand-in for Unity's UnityEngine.Object (engine not available here): names, Destroy, Instantiate, and
// the "destroyed object equals null" rule of the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        public static void Destroy(Object obj) { EngineLoop.ScheduleDestroy(obj); }

        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original) { return Cloner.Clone(original); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        // Identity, so that lists and dictionaries of objects keep working after a Destroy.
        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object ShallowCopy()
        {
            var o = (Object)MemberwiseClone();
            o.destroyed = false;
            return o;
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }
}
