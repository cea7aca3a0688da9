// Stand-in for Unity's UnityEngine.Events (UnityAction delegates and UnityEvent) (engine not available here).
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // A call wired in the scene (Unity's inspector): a public method of the target, called with the
    // event's argument when dynamic, else with none.
    public class PersistentCall
    {
        public Object target;
        public string method;
        public bool dynamic;
    }

    // Persistent calls run first, then runtime listeners; a listener added or removed during Invoke
    // takes effect on the next Invoke.
    public abstract class UnityEventBase
    {
        [SerializeField] List<PersistentCall> persistentCalls = new List<PersistentCall>();
        List<System.Delegate> m_Calls;   // made on first use: a copied event starts without runtime listeners
        protected List<System.Delegate> calls { get { return m_Calls ?? (m_Calls = new List<System.Delegate>()); } }

        // Runtime listeners only; persistent calls stay.
        public void RemoveAllListeners() { calls.Clear(); }

        protected System.Delegate[] Snapshot(object arg, System.Type argType)
        {
            foreach (var pc in persistentCalls.ToArray())
            {
                if (pc.target == null || string.IsNullOrEmpty(pc.method)) continue;
                var m = pc.target.GetType().GetMethod(pc.method, BindingFlags.Instance | BindingFlags.Public, null,
                    pc.dynamic ? new[] { argType } : System.Type.EmptyTypes, null);
                if (m == null) { Debug.LogWarning("UnityEvent: no method " + pc.method + " on " + pc.target); continue; }
                try { m.Invoke(pc.target, pc.dynamic ? new[] { arg } : null); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            return calls.ToArray();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void Invoke() { foreach (UnityAction a in Snapshot(null, null)) a(); }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Snapshot(arg0, typeof(T0))) a(arg0); }
    }
}
