// Stand-in for Unity's UnityEngine.YieldInstruction, WaitForSeconds and Coroutine (engine not available
// here). EngineLoop steps the coroutines each frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int lastFrame = -1;
        object waitFor;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready
        {
            get
            {
                if (waitFor is WaitForSeconds) return Time.time >= resumeAt;
                if (waitFor is WWW) return ((WWW)waitFor).isDone;
                if (waitFor is Coroutine) return ((Coroutine)waitFor).done;
                // Any other yielded value resumes at the next step here, whereas in Unity an
                // AsyncOperation, for one, holds the coroutine until it completes.
                return true;
            }
        }

        internal void Step()
        {
            lastFrame = Time.frameCount;
            waitFor = null;
            while (stack.Count > 0)
            {
                IEnumerator e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (System.Exception ex) { EngineLoop.Report(ex); stack.Clear(); break; }
                if (!more) { stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                waitFor = y;
                if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds;
                return;
            }
            done = true;
        }
    }
}
