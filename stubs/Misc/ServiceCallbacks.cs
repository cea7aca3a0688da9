// Stand-in plumbing for the service SDKs (Facebook, Unity IAP, OneSignal): like them, the stand-ins answer
// on a later frame through a hidden scene object, so callers see their callbacks after the call returns.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIns
{
    internal class ServiceCallbacks : MonoBehaviour
    {
        static ServiceCallbacks runner;
        static readonly Queue<Action> pending = new Queue<Action>();

        internal static void Later(Action answer)
        {
            if (runner == null)   // first use, or the scene was reset: answers meant for the old scene are dropped
            {
                pending.Clear();
                var go = new GameObject("ServiceCallbacks");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<ServiceCallbacks>();
            }
            pending.Enqueue(answer);
        }

        void Update()
        {
            for (int n = pending.Count; n > 0; n--) pending.Dequeue()();
        }
    }
}
