// Stands in for the Unity engine's player loop and Time: the frame loop the host drives, scene builds by
// build index, deferred destroys. EngineHost is the host-facing part (not Unity API).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static float FrameTime = 1f / 30f;
        internal static List<GameObject> All = new List<GameObject>();
        internal static List<Object> PendingDestroy = new List<Object>();
        internal static List<Coroutine> Coroutines = new List<Coroutine>();
        internal static List<AsyncOperation> Loads = new List<AsyncOperation>();
        static Dictionary<int, Action> _scenes = new Dictionary<int, Action>();

        public static void RegisterScene(int buildIndex, Action build) { _scenes[buildIndex] = build; }

        public static List<GameObject> Roots()
        {
            var l = new List<GameObject>();
            foreach (var g in All) if (!g.destroyed && g.transform.parent == null) l.Add(g);
            return l;
        }

        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-3));
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Reset()
        {
            foreach (var g in Roots()) DestroyNow(g);
            PendingDestroy.Clear(); Coroutines.Clear(); Loads.Clear();
            Time.ResetClock();
            Input.HostSetTouches();
        }

        public static void Frame()
        {
            Time.BeginFrame(FrameTime);
            Input.BeginFrame();
            foreach (var op in Loads.ToArray()) op.Advance();
            Loads.RemoveAll(op => op.isDone);
            RunStarts();
            Time.fixedAccum += Time.deltaTime;
            // Unlike Unity, which limits a frame's catch-up through Time.maximumDeltaTime, this
            // loop runs fixed steps until the accumulator is spent. With FrameTime 1/30 and
            // fixedDeltaTime 0.02 a frame runs one step, then two: 0.0333 leaves 0.0133, and
            // 0.0467 on the next frame leaves 0.0067.
            while (Time.timeScale > 0 && Time.fixedAccum >= Time.fixedDeltaTime - 1e-5f)
            {
                Time.fixedAccum -= Time.fixedDeltaTime;
                Time.inFixed = true;
                Each("FixedUpdate");
                Physics.Step();
                Time.inFixed = false;
            }
            RunStarts();
            Each("Update");
            foreach (var c in Coroutines.ToArray())
            {
                if (c.done || c.stepFrame == Time.frameCount) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.waiting == null || !c.waiting()) c.Step();
            }
            Coroutines.RemoveAll(c => c.done);
            foreach (var g in All.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var a in g.GetComponents<Animation>()) if (a.enabled) a.Step(Time.deltaTime);
            Each("LateUpdate");
            while (PendingDestroy.Count > 0)
            {
                var l = PendingDestroy.ToArray();
                PendingDestroy.Clear();
                foreach (var o in l) DestroyNow(o);
            }
        }

        static void RunStarts()
        {
            foreach (var g in All.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components.ToArray())
                    {
                        var b = c as MonoBehaviour;
                        if (b != null && b.awoken && !b.started && b.enabled && !b.destroyed && g.activeInHierarchy) { b.started = true; b.Send("Start"); }
                    }
        }

        static void Each(string msg)
        {
            foreach (var g in All.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components.ToArray())
                    {
                        var b = c as MonoBehaviour;
                        if (b != null && b.started && b.enabled && !b.destroyed && g.activeInHierarchy) b.Send(msg);
                    }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            var g = o as GameObject;
            if (g != null)
            {
                if (g.activeInHierarchy) g.RunActivation(false);
                var dying = new List<GameObject>();
                Collect(g, dying);
                foreach (var d in dying)
                    foreach (var c in d.components.ToArray())
                        if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) c.Send("OnDestroy");
                g.transform.SetParentRaw(null);
                foreach (var d in dying)
                {
                    foreach (var c in d.components) c.destroyed = true;
                    d.destroyed = true;
                    All.Remove(d);
                }
                return;
            }
            var comp = o as Component;
            if (comp is Transform) { Debug.LogError("Can't destroy Transform component."); return; }
            var mb = comp as MonoBehaviour;
            if (mb != null && mb.awoken)
            {
                if (mb.enabled && mb.gameObject.activeInHierarchy) mb.Send("OnDisable");
                mb.StopAllCoroutines();
                mb.Send("OnDestroy");
            }
            if (comp != null) comp.gameObject.components.Remove(comp);
            o.destroyed = true;
        }
        static void Collect(GameObject g, List<GameObject> l)
        {
            l.Add(g);
            foreach (var ch in g.transform.children) Collect(ch.gameObject, l);
        }

        internal static void LoadScene(int index)
        {
            foreach (var g in Roots()) if (!g.keep) DestroyNow(g);
            Action build;
            if (_scenes.TryGetValue(index, out build)) build();
            else Debug.LogError("Scene with build index " + index + " couldn't be loaded: not registered.");
        }
    }

    public static class Time
    {
        internal static float fixedAccum;
        internal static bool inFixed;
        static float _dt;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : _dt; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float frame)
        {
            frameCount++;
            unscaledTime += frame;
            // Each frame lasts exactly the host's FrameTime scaled by timeScale, where Unity
            // measures the real time that has passed.
            _dt = frame * timeScale; time += _dt;
        }
        internal static void ResetClock()
        {
            time = unscaledTime = _dt = fixedAccum = 0;
            timeScale = 1; inFixed = false;
        }
    }
}
