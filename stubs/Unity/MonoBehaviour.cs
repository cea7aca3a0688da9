// Stand-in for Unity's UnityEngine.MonoBehaviour (engine not available here): script components whose
// Awake/Start/Update/OnDestroy messages and coroutines are run by EngineLoop.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (go == null || !go.activeInHierarchy || !go.live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineLoop.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines() { EngineLoop.StopCoroutines(this); }
    }
}
