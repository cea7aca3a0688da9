// Stand-in for Unity's player loop (engine not available here): keeps the live scene, sends the
// Awake/Start/Update/OnDestroy messages found by reflection, steps coroutines and runs deferred
// Destroy. Step is deterministic; RunRealTime paces frames at about 30 per second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

        // Exceptions thrown by scripts during messages and coroutines (logged and swallowed, as Unity does).
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken && !mb.started && mb.isActiveAndEnabled) { mb.started = true; Send(mb, "Start"); }
            // Only Awake, Start, Update and OnDestroy are sent here. Unity also sends LateUpdate,
            // FixedUpdate, OnEnable and OnDisable, so scripts that rely on those messages get no
            // call in this stub.
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Send(mb, "Update");
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.lastFrame < Time.frameCount && c.Ready) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            while (pendingDestroy.Count > 0)
            {
                var o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
        }

        // Runs frames in real time until betweenFrames (called after each frame) returns false or
        // maxSeconds of real time have passed.
        public static void RunRealTime(Func<bool> betweenFrames = null, float maxSeconds = float.PositiveInfinity)
        {
            var clock = Stopwatch.StartNew();
            double last = 0;
            while (true)
            {
                double now = clock.Elapsed.TotalSeconds;
                Step((float)Math.Min(now - last, 1.0 / 3));
                last = now;
                if (betweenFrames != null && !betweenFrames()) return;
                if (clock.Elapsed.TotalSeconds >= maxSeconds) return;
                double wait = now + 1.0 / 30 - clock.Elapsed.TotalSeconds;
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
        }

        // Forgets the whole scene (objects count as destroyed, no messages), coroutines, time and
        // loaded assets.
        public static void Reset()
        {
            foreach (var go in objects)
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            Errors.Clear();
            Time.Reset();
            Input.Reset();
            AssetLoader.Clear();
        }

        internal static void Report(Exception ex)
        {
            if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            Errors.Add(ex);
            Debug.LogError(ex.ToString());
        }

        static void Send(MonoBehaviour mb, string message)
        {
            Type t = mb.GetType();
            string key = t.AssemblyQualifiedName + ":" + message;
            MethodInfo m;
            if (!messages.TryGetValue(key, out m))
            {
                for (Type k = t; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                    m = k.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = m;
            }
            if (m == null) return;
            try
            {
                // Any message that returns an IEnumerator starts a coroutine here. Unity allows
                // that for Start but not for Awake or Update.
                var r = m.Invoke(mb, null) as IEnumerator;
                if (r != null) mb.StartCoroutine(r);
            }
            catch (Exception ex) { Report(ex); }
        }

        // ---- the live scene ----

        internal static List<GameObject> LiveObjects { get { return objects; } }

        internal static void MakeLive(GameObject go)
        {
            MarkLive(go);
            Refresh(go);
        }

        static void MarkLive(GameObject go)
        {
            if (go.live) return;
            go.live = true;
            objects.Add(go);
            foreach (var c in go.components) if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
            foreach (Transform child in go.transform) MarkLive(child.gameObject);
        }

        internal static void Added(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            behaviours.Add(mb);
            if (mb.gameObject.activeInHierarchy) Awake(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Send(mb, "Awake");
        }

        // Compares each object's activeInHierarchy with what was last seen: newly active objects get
        // their pending Awake calls, newly inactive ones lose their coroutines.
        internal static void Refresh(GameObject go)
        {
            if (!go.live || go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (now && !go.wasActive)
            {
                go.wasActive = true;
                foreach (var c in go.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null && !mb.awoken && !mb.destroyed) Awake(mb);
                }
            }
            else if (!now && go.wasActive)
            {
                go.wasActive = false;
                foreach (var c in go.components) if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
            }
            foreach (Transform child in go.transform) Refresh(child.gameObject);
        }

        internal static GameObject Find(string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.TrimStart('/').Split('/');
            foreach (var go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
                if (i < 0 && (!rooted || t == null)) return go;
            }
            return null;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (ReferenceEquals(c.owner, owner)) c.done = true;
        }

        // ---- Destroy ----

        internal static void ScheduleDestroy(Object obj)
        {
            if (obj == null || pendingDestroy.Contains(obj)) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            pendingDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go == null)
            {
                var c = obj as Component;
                if (c != null && c.gameObject != null) DestroyComponent(c);
                obj.destroyed = true;
                return;
            }
            var p = go.transform.parent;
            if (p != null) p.children.Remove(go.transform);
            DestroyTree(go);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var c in go.components.ToArray()) if (!(c is Transform)) DestroyComponent(c);
            foreach (Transform child in go.transform) DestroyTree(child.gameObject);
            go.transform.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopCoroutines(mb);
                if (mb.awoken) Send(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }
    }
}
