// Stands in for the touch-gesture plug-in: a small recogniser of the engine's touches (taps, double
// taps, swipes, two-finger hold) that raises the static events the game's fight controls subscribe to.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plug-in's Gesture carries many more fields, among them finger index, delta position and
/// action time; this stub fills only the touch count, swipe direction and the current and start
/// positions.
/// </summary>
public class Gesture
{
    public int touchCount;
    public EasyTouch.SwipeType swipe;
    public Vector2 position;
    public Vector2 startPosition;
}

public class EasyTouch : MonoBehaviour
{
    public enum SwipeType { None, Left, Right, Up, Down }
    public delegate void TouchHandler(Gesture gesture);

    public static event TouchHandler On_SimpleTap, On_DoubleTap, On_SwipeEnd, On_TouchUp, On_TouchDown2Fingers, On_TouchUp2Fingers;

    const float TapTime = 0.5f, DoubleTapTime = 0.3f, DoubleTapDistance = 100f, SwipeDistance = 50f;

    class Finger { public Vector2 start; public float startTime; public bool multi; }

    readonly Dictionary<int, Finger> _fingers = new Dictionary<int, Finger>();
    bool _twoDown;
    float _lastTapTime = -1f;
    Vector2 _lastTapPos;

    void Update()
    {
        int count = Input.touchCount, held = 0;
        var seen = new List<int>();
        for (int i = 0; i < count; i++)
        {
            Touch t = Input.GetTouch(i);
            seen.Add(t.fingerId);
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
            held++;
            if (!_fingers.ContainsKey(t.fingerId))
                _fingers[t.fingerId] = new Finger { start = t.position, startTime = Time.time };
        }
        if (held >= 2)
        {
            foreach (var f in _fingers.Values) f.multi = true;
            _twoDown = true;
            Raise(On_TouchDown2Fingers, count, SwipeType.None, Vector2.zero, Vector2.zero);
        }
        for (int i = 0; i < count; i++)
        {
            Touch t = Input.GetTouch(i);
            Finger f;
            if ((t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled) || !_fingers.TryGetValue(t.fingerId, out f)) continue;
            _fingers.Remove(t.fingerId);
            Raise(On_TouchUp, count, SwipeType.None, t.position, f.start);
            if (f.multi || t.phase == TouchPhase.Canceled) continue;
            Vector2 move = t.position - f.start;
            if (move.magnitude >= SwipeDistance)
            {
                SwipeType dir = System.Math.Abs(move.x) >= System.Math.Abs(move.y)
                    ? (move.x < 0 ? SwipeType.Left : SwipeType.Right)
                    : (move.y < 0 ? SwipeType.Down : SwipeType.Up);
                Raise(On_SwipeEnd, count, dir, t.position, f.start);
            }
            else if (Time.time - f.startTime <= TapTime)
            {
                bool twice = _lastTapTime >= 0 && Time.time - _lastTapTime <= DoubleTapTime
                    && (t.position - _lastTapPos).magnitude <= DoubleTapDistance;
                _lastTapTime = twice ? -1f : Time.time;
                _lastTapPos = t.position;
                Raise(twice ? On_DoubleTap : On_SimpleTap, count, SwipeType.None, t.position, f.start);
            }
        }
        foreach (int id in new List<int>(_fingers.Keys))
            if (!seen.Contains(id)) _fingers.Remove(id);
        if (_twoDown && held < 2)
        {
            _twoDown = false;
            Raise(On_TouchUp2Fingers, count, SwipeType.None, Vector2.zero, Vector2.zero);
        }
    }

    static void Raise(TouchHandler handler, int touchCount, SwipeType swipe, Vector2 position, Vector2 startPosition)
    {
        if (handler != null)
            handler(new Gesture { touchCount = touchCount, swipe = swipe, position = position, startPosition = startPosition });
    }
}
