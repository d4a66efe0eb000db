// Stands in for the Unity engine's Android bridge: calls are logged and return defaults.
using System;

namespace UnityEngine
{
    public struct jvalue { }

    public class AndroidJavaObject : IDisposable
    {
        protected string _name;
        public AndroidJavaObject(string className, params object[] args) { _name = className; Debug.Log("Android: new " + className); }
        /// <summary>
        /// When an AndroidJavaObject is asked for, this gives a new object named after the method
        /// or field instead of a Java result, so chained calls never get null. In Unity, the call
        /// returns what the Java side returns.
        /// </summary>
        static T Default<T>(string name) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T); }
        public void Call(string methodName, params object[] args) { Debug.Log("Android: " + _name + "." + methodName + "(" + string.Join(", ", args) + ")"); }
        public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return Default<T>(methodName); }
        public T GetStatic<T>(string fieldName) { Debug.Log("Android: " + _name + "." + fieldName); return Default<T>(fieldName); }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature) { return IntPtr.Zero; }
        public static jvalue[] CreateJNIArgArray(object[] args) { return new jvalue[args.Length]; }
    }

    public static class AndroidJNI
    {
        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args) { Debug.Log("Android: JNI call"); return IntPtr.Zero; }
    }
}
