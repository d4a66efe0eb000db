// Stands in for the Unity engine's Input (keys and touches, fed by the host) and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static HashSet<KeyCode> _held = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();
        static HashSet<KeyCode> _nextDown = new HashSet<KeyCode>(), _nextUp = new HashSet<KeyCode>();
        static Touch[] _touches = new Touch[0], _nextTouches = new Touch[0];

        // Host side: a key held from the next frame until HostKeyUp; the touches of the next frames.
        public static void HostKeyDown(KeyCode k) { _nextDown.Add(k); }
        public static void HostKeyUp(KeyCode k) { _nextUp.Add(k); }
        public static void HostSetTouches(params Touch[] touches) { _nextTouches = touches; }

        internal static void BeginFrame()
        {
            _down.Clear(); _up.Clear();
            foreach (var k in _nextDown) if (_held.Add(k)) _down.Add(k);
            foreach (var k in _nextUp) if (_held.Remove(k)) _up.Add(k);
            _nextDown.Clear(); _nextUp.Clear();
            // Touches last until the host sets others, so a Began touch stays Began every frame,
            // while in Unity the phases move on.
            _touches = _nextTouches;
        }

        public static bool GetKey(KeyCode key) { return _held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }
        public static int touchCount { get { return _touches.Length; } }
        public static Touch GetTouch(int index) { return _touches[index]; }
        public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here; Unity reports the actual screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
