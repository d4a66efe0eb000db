/*
 * Plays legacy Animation clips that are selected by AnimationType, with optional timed callbacks
 * and a finish callback. Init must run first: it stores the Animation component, registers every
 * AnimationData clip under its ClipName, binds each entry's AnimationState and starts the first
 * AutoPlay entry. The PlayAnimation overloads find the entry for a type and start it either at
 * once or with a cross-fade. They then either clear or extend the pending event list and set the
 * finish callback. FixedUpdate polls the current state's normalizedTime to fire each pending event
 * once and the finish callback once.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;

[RequireComponent(typeof(Animation))]
public class AnimationControl : MonoBehaviour
{
    /// <summary>
    /// 动画播放完成回调
    /// </summary>
    public OnFinishPaly OnFinishPlayCallBack;
    /// <summary>
    /// 相对播放时间，用于调用播放事件
    /// </summary>
    private float _callBackNormalizeTime;
    /// <summary>
    /// 存放当前需要播放的动画列表
    /// </summary>
    [Header("动画控制器，添加动画片段")]
    public AnimationData[] ClipData;
    /// <summary>
    /// 动画实例
    /// </summary>
    private Animation _anim;

    /// <summary>
    /// 当前播放的动画数据
    /// </summary>
    private AnimationData _currentAnimData;
    public AnimationData CurrentAnimData { get { return _currentAnimData; } }



    //事件分割线****************************

    /// <summary>
    /// 当前动画数据的事件列表
    /// </summary>
    private List<AnimationPlayEvent> _listAnimPlayEvents = new List<AnimationPlayEvent>();


    private void Awake()
    {

    }
    /// <summary>
    /// Entries whose ClipName matches no state keep a null AnimState, and any later Play or Speed
    /// access on them throws.
    /// </summary>
    public void Init(AnimationData[] clipDatas)
    {
        _anim = gameObject.GetComponent<Animation>();
        ClipData = clipDatas;
        for (int i = 0; i < ClipData.Length; i++)
        {
            // The wrap mode is written onto the clip before AddClip, so the state created for it
            // uses the entry's Mode.
            ClipData[i].Clip.wrapMode = ClipData[i].Mode;
            _anim.AddClip(ClipData[i].Clip, ClipData[i].ClipName);
        }
        foreach (AnimationState a in _anim)
        {
            for (int i = 0; i < ClipData.Length; i++)
            {
                if (ClipData[i].ClipName == a.name)
                    ClipData[i].AnimState = a;
            }
        }
        // Only the first AutoPlay entry starts, with no blend and from the beginning.
        foreach (AnimationData data in ClipData)
        {
            if (data.AutoPlay)
            {
                PlayAnimation(data.AnimType, 0, 0f);
                break;
            }
        }
    }

    void FixedUpdate()
    {
        // Nothing is polled until a Play call has succeeded.
        if (_currentAnimData == null) return;

        // Fires every event whose time has been reached while the current clip still plays. For
        // example, an event at 0.5 fires on the first tick where normalizedTime is at least 0.5.
        for (int i = 0; i < _listAnimPlayEvents.Count; i++)
        {
            if (_currentAnimData.AnimState.normalizedTime >= _listAnimPlayEvents[i].CallBackNormalizeTime && IsPlaying(_currentAnimData.ClipName) && _listAnimPlayEvents[i].CallBackMethod != null)
            {
                _listAnimPlayEvents[i].CallBackMethod.Invoke();
            }
        }

        // Walks backwards so that removals do not shift entries still to be checked. The same
        // condition as the firing loop makes each event run once. Reached events with a null
        // callback are dropped without running.
        for (int i = _listAnimPlayEvents.Count - 1; i >= 0; i--)
        {
            if (_currentAnimData.AnimState.normalizedTime >= _listAnimPlayEvents[i].CallBackNormalizeTime && IsPlaying(_currentAnimData.ClipName))
            {
                _listAnimPlayEvents.Remove(_listAnimPlayEvents[i]);
            }
        }

        // Looping clips push normalizedTime past 1, so this fires after the first full cycle.
        // Clearing the callback stops it from firing again on later ticks.
        if (OnFinishPlayCallBack != null && _currentAnimData.AnimState.normalizedTime >= 1 && IsPlaying(_currentAnimData.ClipName))
        {
            OnFinishPlayCallBack.Invoke();

            OnFinishPlayCallBack = null;
        }
    }



    /// <summary>
    /// 动画播放，会重新设置AnimData各种参数
    /// </summary>
    /// <param name="blendingTime">过渡播放时间(传0则为直接播放)</param>
    /// <param name="initNormalizedTime">开始动画归一化时间,归一化值用于设置从第几帧开始播放 </param>
    /// <param name="onFinishPlayCallBack">动画播放完成的回调</param>
    public void PlayAnimation(AnimationType animType, float blendingTime, float initNormalizedTime, AnimationPlayEvent[] events, OnFinishPaly onFinishPlayCallBack = null)
    {
        Play(GetAnimationData(animType), blendingTime, initNormalizedTime);
        // Unlike the events-free overloads, this does not clear the list, so earlier pending
        // events stay and the new ones are appended.
        _listAnimPlayEvents.AddRange(events);
        OnFinishPlayCallBack = onFinishPlayCallBack;
    }

    public void PlayAnimation(AnimationType animType, float blendingTime, float initNormalizedTime, OnFinishPaly onFinishPlayCallBack)
    {
        PlayAnimation(animType, blendingTime, initNormalizedTime);
        // The inner overload nulls the callback, so it must be assigned after that call.
        OnFinishPlayCallBack = onFinishPlayCallBack;
    }

    public void PlayAnimation(AnimationType animType, float blendingTime, float initNormalizedTime)
    {
        Play(GetAnimationData(animType), blendingTime, initNormalizedTime);
        OnFinishPlayCallBack = null;
        _listAnimPlayEvents.Clear();
    }

    public void Play(AnimationData animData, float blendingTime, float normalizedTime)
    {
        // An unknown AnimationType gives null here, and the call does nothing.
        if (animData == null) return;
        _currentAnimData = animData;
        // Each play resets the speed to the configured OriginalSpeed, which undoes any earlier
        // SetAnimSpeed.
        _currentAnimData.Speed = _currentAnimData.OriginalSpeed;
        // A blend time of exactly 0 switches straight to the clip. Any other value cross-fades
        // over that many seconds.
        if (blendingTime == 0)
        {
            _anim.Play(_currentAnimData.ClipName);
        }
        else
        {
            _anim.CrossFade(_currentAnimData.ClipName, blendingTime);
        }
        // Sets the start position, so 0.5 starts the clip halfway through.
        animData.AnimState.normalizedTime = normalizedTime;
    }

    // speed 动画播放速度
    public void PlayAnimation(AnimationType animType, float blendingTime, float initNormalizedTime, float speed, AnimationPlayEvent[] events, OnFinishPaly onFinishPlayCallBack = null)
    {
        Play(GetAnimationData(animType), blendingTime, initNormalizedTime, speed);
        _listAnimPlayEvents.AddRange(events);
        OnFinishPlayCallBack = onFinishPlayCallBack;
    }

    public void PlayAnimation(AnimationType animType, float blendingTime, float initNormalizedTime, float speed, OnFinishPaly onFinishPlayCallBack)
    {
        PlayAnimation(animType, blendingTime, initNormalizedTime, speed);
        OnFinishPlayCallBack = onFinishPlayCallBack;
    }

    public void PlayAnimation(AnimationType animType, float blendingTime, float initNormalizedTime, float speed)
    {
        Play(GetAnimationData(animType), blendingTime, initNormalizedTime, speed);
        OnFinishPlayCallBack = null;
        _listAnimPlayEvents.Clear();
    }

    public void Play(AnimationData animData, float blendingTime, float normalizedTime, float speed)
    {
        if (animData == null) return;
        _currentAnimData = animData;
        // Uses the given speed in place of OriginalSpeed, for this play only.
        _currentAnimData.AnimState.speed = speed;
        if (blendingTime == 0)
        {
            _anim.Play(_currentAnimData.ClipName);
        }
        else
        {
            _anim.CrossFade(_currentAnimData.ClipName, blendingTime);
        }
        animData.AnimState.normalizedTime = normalizedTime;
    }

    public void SetAnimSpeed(AnimationType animType, float speed)
    {
        // Throws if no entry has this type, because GetAnimationData returns null.
        GetAnimationData(animType).Speed = speed;
    }

    public void SetAnimNormalizedTime(AnimationType animType, float normalizedTime)
    {
        GetAnimationData(animType).AnimState.normalizedTime = normalizedTime;
    }

    public AnimationData GetAnimationData(AnimationType animationType)
    {
        // Returns the first entry of the type, or null when none matches.
        foreach (AnimationData child in ClipData)
        {
            if (child.AnimType == animationType)
            {
                return child;
            }
        }
        return null;
    }

    public bool IsPlaying(string clipName)
    {
        return _anim.IsPlaying(clipName);
    }

    public bool IsPlaying(AnimationType type)
    {
        // Throws for a type that has no entry.
        return _anim.IsPlaying(GetAnimationData(type).ClipName);
    }

    public void CallBackMethod1()
    {
        // Goes back to Idle from the start with a 0.1 second cross-fade, clearing pending events
        // and the finish callback.
        PlayAnimation(AnimationType.Idle, 0.1f, 0f);
    }

    public delegate void OnFinishPaly();
}
