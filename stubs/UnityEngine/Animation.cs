// Stands in for the Unity engine's legacy animation (Animation, AnimationClip, AnimationState, AnimationEvent)
// and declares the Animator: playing states advance with game time, wrap or stop, and fire their clip's events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public sealed class AnimationEvent
    {
        public string functionName;
        public float time, floatParameter;
        public int intParameter;
        public string stringParameter;
        public Object objectReferenceParameter;
    }

    public class AnimationClip : Object
    {
        List<AnimationEvent> _events = new List<AnimationEvent>();
        /// <summary>
        /// Every clip lasts 0.5 seconds here, whatever it holds, whereas Unity gives the clip's
        /// recorded length.
        /// </summary>
        public float length { get { return 0.5f; } }
        public WrapMode wrapMode;
        public AnimationEvent[] events
        {
            get { return _events.ToArray(); }
            set { _events = value == null ? new List<AnimationEvent>() : new List<AnimationEvent>(value); }
        }
        public void AddEvent(AnimationEvent evt) { _events.Add(evt); }
    }

    public sealed class AnimationState
    {
        internal Animation owner;
        public string name;
        public AnimationClip clip;
        public float time, speed = 1f, weight;
        public bool enabled;
        public WrapMode wrapMode;
        public float length { get { return clip.length; } }
        public float normalizedTime { get { return time / length; } set { time = value * length; } }

        WrapMode Mode
        {
            get { return wrapMode != WrapMode.Default ? wrapMode : owner.wrapMode != WrapMode.Default ? owner.wrapMode : WrapMode.Once; }
        }

        // Advances by game time x speed (either way), fires the events passed, then loops, clamps or stops.
        internal void Step(float dt)
        {
            float from = time, len = length;
            time += dt * speed;
            if (len <= 0 || time == from) return;
            WrapMode m = Mode;
            // PingPong is treated exactly like Loop here: time only runs forward, and events fire
            // again on each pass. Unity plays a PingPong state forward and backward in turn.
            bool loop = m == WrapMode.Loop || m == WrapMode.PingPong, fwd = time > from;
            float a = Math.Min(from, time), b = Math.Max(from, time), after = time;
            int k0 = loop ? (int)Math.Floor(a / len) : 0, k1 = loop ? (int)Math.Ceiling(b / len) - 1 : 0;
            for (int k = k0; k <= k1; k++)
            {
                float lo = a - k * len, hi = b - k * len;
                Fire(Math.Max(lo, 0), Math.Min(hi, len), fwd ? lo < len : lo <= 0, fwd ? hi >= len : hi > 0);
            }
            if (loop || time != after || !enabled || (fwd ? time < len : time > 0)) return;
            if (m == WrapMode.ClampForever) { if (!fwd) time = 0; }
            else { enabled = false; time = 0; }
        }
        // The clip's events in [lo, hi], each end included or not.
        void Fire(float lo, float hi, bool loIn, bool hiIn)
        {
            if (lo > hi) return;
            foreach (var e in clip.events)
                if ((e.time > lo || loIn && e.time == lo) && (e.time < hi || hiIn && e.time == hi)) owner.SendEvent(e);
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> _states = new List<AnimationState>();
        public AnimationClip clip;
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get
            {
                foreach (var s in _states) if (s.name == name) return s;
                // Unity gives null for a name with no state. Here only objects that are not
                // placeholders do; a placeholder gets a blank state made on demand.
                if (!gameObject.placeholder) return null;
                // a blank clip for any name asked on a prefab placeholder
                AddClip(new AnimationClip { name = name }, name);
                return _states[_states.Count - 1];
            }
        }
        public IEnumerator GetEnumerator() { return _states.ToArray().GetEnumerator(); }
        public void AddClip(AnimationClip clip, string newName)
        {
            foreach (var s in _states) if (s.name == newName) { s.clip = clip; s.wrapMode = clip.wrapMode; return; }
            _states.Add(new AnimationState { owner = this, name = newName, clip = clip, wrapMode = clip.wrapMode, weight = 1f });
        }
        public AnimationClip GetClip(string name) { var s = this[name]; return s == null ? null : s.clip; }
        public bool isPlaying { get { foreach (var s in _states) if (s.enabled) return true; return false; } }
        public bool IsPlaying(string name) { foreach (var s in _states) if (s.name == name) return s.enabled; return false; }

        // Plays the named state (not rewound if it is playing) and stops the others.
        public bool Play(string animation)
        {
            var st = this[animation];
            if (st == null) { Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
            foreach (var s in _states) if (s != st && s.enabled) { s.enabled = false; s.time = 0; }
            st.enabled = true;
            return true;
        }
        public bool Play() { return clip != null && Play(clip.name); }
        /// <summary>
        /// The fade length is ignored and the state switches at once, while Unity blends the
        /// weights over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { foreach (var s in _states) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }

        internal void Step(float dt)
        {
            foreach (var s in _states.ToArray()) if (s.enabled) s.Step(dt);
        }

        // An animation event: a message to the scripts on this object, with its parameter if the method takes one.
        internal void SendEvent(AnimationEvent e)
        {
            foreach (var c in gameObject.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                var m = FindMethod(c.GetType(), e.functionName);
                if (m == null) continue;
                var ps = m.GetParameters();
                Type t = ps.Length == 0 ? null : ps[0].ParameterType;
                object arg = t == null ? null : t == typeof(float) ? e.floatParameter : t == typeof(int) ? e.intParameter
                    : t == typeof(string) ? e.stringParameter : t == typeof(AnimationEvent) ? (object)e : e.objectReferenceParameter;
                c.SendArg(e.functionName, arg);
            }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// This always gives a default state info, whose IsName is false for any name, and no clip
        /// infos. Unity reports the state the Animator is actually playing.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
    }
    public struct AnimatorStateInfo { public bool IsName(string name) { return false; } }
    public struct AnimatorClipInfo { public AnimationClip clip { get { return null; } } }
}
