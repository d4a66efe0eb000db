/*
 * A singleton component, created on first access on its own GameObject that survives scene loads,
 * drives per-frame work for the UI. Each frame it first raises UpdateDelegateEvent to its
 * subscribers, then counts down the queued delayed calls. AddDelayInvoke queues a callback with a
 * wait in seconds. Update subtracts the frame's delta time from each wait, and once a wait reaches
 * zero or below it removes the entry and invokes the callback.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI计时管理者（跨场景保留）：每帧广播更新事件，执行延时调用
/// </summary>
public class UITimerManager : MonoBehaviour
{
    public delegate void UpdateDelegate();
    public event UpdateDelegate UpdateDelegateEvent;

    /// <summary>
    /// 延时调用实例
    /// </summary>
    public class DelayHandleInstance
    {
        public delegate void WaitToDoHandle();

        public float WaitTime;
        public WaitToDoHandle Handle;

        public DelayHandleInstance(float waitTime, WaitToDoHandle handle)
        {
            WaitTime = waitTime;
            Handle = handle;
        }
    }

    private static UITimerManager _instance = null;
    private static readonly object _lock = new object();

    private List<DelayHandleInstance> _listDelayHandles = new List<DelayHandleInstance>();

    public static UITimerManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("UITimerManager");
                        DontDestroyOnLoad(go);
                        _instance = go.AddComponent<UITimerManager>();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// 延时 second 秒后执行 handle
    /// </summary>
    public void AddDelayInvoke(float second, DelayHandleInstance.WaitToDoHandle handle)
    {
        _listDelayHandles.Add(new DelayHandleInstance(second, handle));
    }

    private void Update()
    {
        if (UpdateDelegateEvent != null)
        {
            UpdateDelegateEvent();
        }

        // Iterating a copy lets a callback add or remove delays without breaking the loop. A delay
        // that a callback adds is not in the copy, so it is first counted down on the next frame.
        foreach (DelayHandleInstance delay in _listDelayHandles.ToArray())
        {
            // This uses scaled time. While Time.timeScale is 0, as UtilsTools.PauseGame sets it,
            // no delay advances. For example, a 2-second delay started just before a pause still
            // fires 2 seconds after ResumeGame.
            delay.WaitTime -= Time.deltaTime;
            if (delay.WaitTime <= 0)
            {
                _listDelayHandles.Remove(delay);
                delay.Handle();
            }
        }
    }
}
