// Stands in for the Unity engine's GameObject: name, tag, layer, activity, components, Find; and for
// the prefab placeholders that Resources hands out (missing children and components are made on demand).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfRaw = true, keep, placeholder, asset;
        [NonSerialized] Transform _transform;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true) { }
        // inScene false: an asset (a prefab placeholder), kept out of the scene and never active in it.
        // Every object gets a RectTransform, so UI and scene objects alike can be asked for one.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            asset = !inScene;
            _transform = new RectTransform();
            _transform.gameObject = this;
            components.Add(_transform);
            if (inScene) EngineHost.All.Add(this);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfRaw; } }
        public bool activeInHierarchy
        {
            get { return activeSelfRaw && !asset && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (activeSelfRaw == value) return;
            bool was = activeInHierarchy;
            activeSelfRaw = value;
            if (was != activeInHierarchy) RunActivation(!was);
        }

        // Sends Awake/OnEnable or OnDisable down a subtree whose activity in the hierarchy just changed.
        internal void RunActivation(bool on)
        {
            foreach (var c in components.ToArray())
            {
                var b = c as MonoBehaviour;
                if (b != null && !b.destroyed) { if (on) b.Activate(); else b.Deactivate(); }
            }
            foreach (var ch in _transform.children.ToArray())
                if (ch.gameObject.activeSelfRaw && !ch.destroyed) ch.gameObject.RunActivation(on);
        }

        internal Component AddRaw(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponentRaw(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = AddRaw(t);
            var b = c as MonoBehaviour;
            if (b != null && activeInHierarchy) b.Activate();
            return c;
        }

        internal Component GetComponentRaw(Type t)
        {
            foreach (var c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t)
        {
            Component c = GetComponentRaw(t);
            // A prefab holds the engine's and the UI's components; game scripts are added by the code itself.
            if (c == null && placeholder && !t.IsAbstract && typeof(Component).IsAssignableFrom(t)
                && (t.Assembly == typeof(GameObject).Assembly || typeof(UnityEngine.EventSystems.UIBehaviour).IsAssignableFrom(t))) c = AddComponent(t);
            return c;
        }
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in components) if (c is T && !c.destroyed) l.Add((T)(object)c);
            return l.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var a = GetComponentsInChildren<T>(includeInactive);
            return a.Length > 0 ? a[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            Collect(l, includeInactive);
            return l.ToArray();
        }
        void Collect<T>(List<T> l, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            l.AddRange(GetComponents<T>());
            foreach (var ch in _transform.children) ch.gameObject.Collect(l, includeInactive);
        }

        // Unity's GameObject.Find: an active object by name, or by path from a root.
        public static GameObject Find(string name)
        {
            string p = name.TrimStart('/');
            int i = p.IndexOf('/');
            foreach (var go in EngineHost.All.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (i < 0 && go.name == p) return go;
                if (i > 0 && go._transform.parent == null && go.name == p.Substring(0, i))
                {
                    Transform t = go._transform.FindRaw(p.Substring(i + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }
    }
}
