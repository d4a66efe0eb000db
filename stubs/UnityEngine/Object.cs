// Stands in for the Unity engine's Object: its null rules, Instantiate (deep copy), Destroy, DontDestroyOnLoad,
// plus the script attributes and the Debug log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string _name = "";
        public virtual string name { get { return _name; } set { _name = value; } }

        static bool Dead(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { if (!Dead(obj)) EngineHost.PendingDestroy.Add(obj); }
        public static void DestroyImmediate(Object obj) { if (!Dead(obj)) EngineHost.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
            // Marks the root of whatever hierarchy holds obj; Unity only accepts root objects and
            // warns otherwise.
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Instantiate(original, position, rotation, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            // The copy is activated inside this call, so its Awake and OnEnable see the original's
            // transform and the position and rotation are set afterwards; Unity places the copy
            // before those calls.
            T copy = Instantiate(original, parent, false);
            Transform t = copy is GameObject ? ((GameObject)(Object)copy).transform : copy is Component ? ((Component)(Object)copy).transform : null;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original is Component ? ((Component)(Object)original).gameObject : original as GameObject;
            // Objects that are neither GameObjects nor components get a shallow memberwise clone
            // that shares reference fields with the original, where Unity copies them by
            // serialization.
            if (srcGo == null) { var c = (Object)original.MemberwiseClone(); c.name = original.name + "(Clone)"; return (T)c; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(srcGo, map);
            copy.name = srcGo.name + "(Clone)";
            foreach (var kv in new List<KeyValuePair<object, object>>(map))
                if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, kv.Key.GetType(), map);
            if (parent != null) copy.transform.SetParent(parent, worldPositionStays);
            if (copy.activeInHierarchy) copy.RunActivation(true);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true);
            go.tag = src.tag; go.layer = src.layer; go.placeholder = src.placeholder; go.activeSelfRaw = src.activeSelf;
            map[src] = go; map[src.transform] = go.transform;
            Transform s = src.transform, d = go.transform;
            d.localPosition = s.localPosition; d.localRotation = s.localRotation; d.localScale = s.localScale;
            var rs = s as RectTransform; var rd = d as RectTransform;
            rd.anchoredPosition = rs.anchoredPosition; rd.sizeDelta = rs.sizeDelta; rd.anchorMin = rs.anchorMin; rd.anchorMax = rs.anchorMax; rd.pivot = rs.pivot;
            foreach (var c in src.components)
                if (!(c is Transform)) map[c] = go.AddRaw(c.GetType());
            foreach (Transform ch in s)
                CopyTree(ch.gameObject, map).transform.SetParentRaw(d);
            return go;
        }

        // Copies what Unity would serialize: every field of the engine's own types; of scripts, the public or
        // [SerializeField] ones of serializable types. References into the copied hierarchy go to the copies.
        static void CopyFields(object src, object dst, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || !engine && (f.IsInitOnly || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    object v = CopyValue(f.GetValue(src), map, engine);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }
        }

        static readonly object Skip = new object();
        static object CopyValue(object v, Dictionary<object, object> map, bool engine)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            object m;
            if (v is Object) return map.TryGetValue(v, out m) ? m : v;
            Type t = v.GetType();
            if (v is Array || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                IList c = v is Array ? Array.CreateInstance(t.GetElementType(), src.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < src.Count; i++)
                {
                    object e = CopyValue(src[i], map, engine);
                    if (e == Skip) e = null;
                    if (v is Array) c[i] = e; else c.Add(e);
                }
                return c;
            }
            if (t.IsValueType) return v;
            if (v is Delegate) return engine ? v : Skip;
            if (!engine && (!t.IsSerializable || t.Namespace != null && t.Namespace.StartsWith("System"))) return Skip;
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return engine ? v : Skip;
            object copy = Activator.CreateInstance(t, true);
            CopyFields(v, copy, t, map);
            return copy;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Only the one-type form exists here; Unity's attribute also takes two or three types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public static class Debug
    {
        static readonly bool Quiet = Environment.GetEnvironmentVariable("BOXINGCLUB_LOG") != "1"; // Log and LogWarning show with BOXINGCLUB_LOG=1
        public static void Log(object message) { if (!Quiet) Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { if (!Quiet) Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
    }
}
