// Stands in for the Unity engine's Component, Behaviour and MonoBehaviour: messages called by name,
// the Awake/OnEnable/Start/OnDisable life cycle, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        /// <summary>
        /// Compares the two strings only, with no check that the tag is defined, whereas Unity
        /// reports an undefined tag as an error.
        /// </summary>
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        static Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string msg)
        {
            string key = type.FullName + ":" + msg;
            MethodInfo m;
            if (_methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == msg && !mi.IsAbstract && mi.GetParameters().Length <= 1) { m = mi; break; }
            return _methods[key] = m;
        }

        // Calls a message on this script by name, if it has one (with its argument when the method takes one).
        internal void Send(string msg, object arg = null, bool hasArg = false)
        {
            MethodInfo m = FindMethod(GetType(), msg);
            if (m == null) return;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { hasArg ? arg : null };
            try
            {
                object r = m.Invoke(this, args);
                if (r is IEnumerator && this is MonoBehaviour) ((MonoBehaviour)this).StartCoroutine((IEnumerator)r);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
        internal void SendArg(string msg, object arg) { Send(msg, arg, true); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                var mb = this as MonoBehaviour;
                if (mb != null && mb.awoken && !destroyed && gameObject.activeInHierarchy) Send(value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
                if (destroyed || !gameObject.activeInHierarchy) return;
            }
            if (enabled) Send("OnEnable");
        }
        internal void Deactivate()
        {
            if (awoken && enabled) Send("OnDisable");
            StopAllCoroutines();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this };
            c.stack.Push(routine);
            EngineHost.Coroutines.Add(c);
            c.Step();
            return c;
        }
        public void StopCoroutine(Coroutine c) { if (c != null) c.done = true; }
        public void StopAllCoroutines() { foreach (var c in EngineHost.Coroutines) if (c.owner == (object)this) c.done = true; }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> waiting;
        internal bool done;
        internal int stepFrame;

        // Runs the routine up to its next yield, and notes what that yield waits for.
        internal void Step()
        {
            waiting = null;
            stepFrame = Time.frameCount;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more) { stack.Pop(); if (stack.Count == 0) done = true; continue; }
                object y = top.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                // Only these yields wait here. Any other value, WaitForEndOfFrame and
                // WaitForFixedUpdate among them, sets no wait condition, whereas Unity holds those
                // until the end of the frame or the next fixed update.
                if (y is WaitForSeconds) { float until = Time.time + ((WaitForSeconds)y).seconds; waiting = () => Time.time < until; }
                else if (y is Coroutine) { var c = (Coroutine)y; waiting = () => !c.done; }
                else if (y is AsyncOperation) { var a = (AsyncOperation)y; waiting = () => !a.isDone; }
                return;
            }
        }
    }
}
