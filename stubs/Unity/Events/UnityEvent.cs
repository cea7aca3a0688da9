// Stand-in for Unity's UnityEngine.Events (UnityAction delegates and UnityEvent) (engine not available here).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // A call wired in the scene (Unity's inspector): a public method of the target, called with the
    // event's argument when dynamic, else with the fixed argument if one is set, else with none.
    public class PersistentCall
    {
        public Object target;
        public string method;
        public bool dynamic;
        public object argument;

        internal void Invoke(object arg, System.Type argType)
        {
            if (target == null || string.IsNullOrEmpty(method)) return;
            var flags = BindingFlags.Instance | BindingFlags.Public;
            MethodInfo m;
            object[] args = null;
            if (dynamic) { m = target.GetType().GetMethod(method, flags, null, new[] { argType }, null); args = new[] { arg }; }
            else if (argument != null)
            {
                m = target.GetType().GetMethods(flags).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == 1);
                var pt = m == null ? null : m.GetParameters()[0].ParameterType;
                if (m != null) args = new[] { pt.IsInstanceOfType(argument) ? argument : System.Convert.ChangeType(argument, pt, CultureInfo.InvariantCulture) };
            }
            else m = target.GetType().GetMethod(method, flags, null, System.Type.EmptyTypes, null);
            if (m == null) { Debug.LogWarning("UnityEvent: no method " + method + " on " + target); return; }
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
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

        // Runs the persistent calls, then hands back the runtime listeners to call.
        protected System.Delegate[] Run(object arg, System.Type argType)
        {
            foreach (var pc in persistentCalls.ToArray()) pc.Invoke(arg, argType);
            return calls.ToArray();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void Invoke() { foreach (UnityAction a in Run(null, null)) a(); }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Run(arg0, typeof(T0))) a(arg0); }
    }
}
