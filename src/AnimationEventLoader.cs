/*
 * Lets callers attach C# handlers at a normalized time of a clip on an Animation or Animator
 * object. Registering the first handler for a clip and time adds one Unity AnimationEvent to the
 * clip, which calls DoEvent with that time as its float parameter. Handlers are kept in a
 * dictionary keyed by clip name, then by time. When Unity raises the event, DoEvent looks up the
 * currently playing clip's name and runs the handlers stored under that exact time. BuildBind
 * returns the existing component when one is already present.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 预编辑动画事件载体（采用垫片式方法编辑动画事件，可以控制具体某个动画的具体某一时间点播放前置定义的事件）
/// </summary>
public class AnimationEventLoader : MonoBehaviour
{
    /// <summary>
    /// Signature for handlers stored per clip and time.
    /// </summary>
    public delegate void AnimEventHandle();

    public enum AnimComType
    {
        Animation = 0, //动画组件
        Animator = 1,  //动画机组件
    }

    private AnimComType _animComType;

    //动画组件----------------------------------
    private Animation _animation;

    private Animator _animator;

    //动画绑定事件字典[动画名,[动画相对时间，具体事件列表]]
    private Dictionary<string, Dictionary<float, List<AnimEventHandle>>> _dicHandleEvent = new Dictionary<string, Dictionary<float, List<AnimEventHandle>>>();

    /// <summary>
    /// 外部调用的 AnimEventLoader 构造方法
    /// </summary>
    public static AnimationEventLoader BuildBind(Animation anim)
    {
        // An existing loader is returned unchanged, even if it was bound to the other component
        // type.
        AnimationEventLoader animEventLoader = anim.gameObject.GetComponent<AnimationEventLoader>();
        if (animEventLoader != null)
            return animEventLoader;

        animEventLoader = anim.gameObject.AddComponent<AnimationEventLoader>();
        animEventLoader._animComType = AnimComType.Animation;
        animEventLoader.SetAnimation(anim);
        return animEventLoader;
    }
    /// <summary>
    /// 外部调用的 AnimEventLoader 构造方法
    /// </summary>
    public static AnimationEventLoader BuildBind(Animator anim)
    {
        AnimationEventLoader animEventLoader = anim.gameObject.GetComponent<AnimationEventLoader>();
        if (animEventLoader != null)
            return animEventLoader;

        animEventLoader = anim.gameObject.AddComponent<AnimationEventLoader>();
        animEventLoader._animComType = AnimComType.Animator;
        animEventLoader.SetAnimator(anim);
        return animEventLoader;
    }

    private void SetAnimation(Animation anim)
    {
        _animation = anim;
    }

    private void SetAnimator(Animator anim)
    {
        _animator = anim;
    }

    /// <summary>
    /// 动画事件
    /// </summary>
    private void DoEvent(float normalizedTime)
    {
        if (_animation != null || _animator != null)
        {
            string clipName = GetCurPlayingClipName();
            // Handlers are chosen by the clip playing now, not by the clip that raised the event.
            if (clipName != null && _dicHandleEvent.ContainsKey(clipName) && _dicHandleEvent[clipName].ContainsKey(normalizedTime))
            {
                for (int i = 0; i < _dicHandleEvent[clipName][normalizedTime].Count; i++)
                {
                    if (_dicHandleEvent[clipName][normalizedTime][i] != null)
                        _dicHandleEvent[clipName][normalizedTime][i]();
                }
            }
        }
    }

    private void AddDoEvent(AnimationClip clip, float normalizedTime)
    {
        AnimationEvent animEvent = new AnimationEvent();
        animEvent.functionName = "DoEvent";
        animEvent.floatParameter = normalizedTime;
        // Converts normalized time to seconds. For example, a 2 second clip at 0.25 gets an event
        // at 0.5 seconds.
        animEvent.time = clip.length * normalizedTime;
        clip.AddEvent(animEvent);
    }

    /// <summary>
    /// 给指定动画添加事件
    /// </summary>
    /// <param name="clip">动画片段</param>
    /// <param name="normalizedTime">（相对）归一化时间</param>
    /// <param name="handle">动画事件</param>
    public void AddAnimationEvent(AnimationClip clip, float normalizedTime, AnimEventHandle handle)
    {
        // The check must run before the handler is stored. Otherwise a new time would look
        // registered and its Unity event would never be added. Later handlers for the same time
        // share one event.
        if (!CheckHaveAnimationEvent(clip.name, normalizedTime))
        {
            AddDoEvent(clip, normalizedTime);
        }

        // Adding the same handler twice makes it run twice.
        AddHandleToDic(clip.name, normalizedTime, handle);
    }

    /// <summary>
    /// Builds the missing dictionary levels before appending.
    /// </summary>
    private void AddHandleToDic(string clipName, float normalizedTime, AnimEventHandle handle)
    {
        if (!_dicHandleEvent.ContainsKey(clipName))
        {
            Dictionary<float, List<AnimEventHandle>> dicTimeHandles = new Dictionary<float, List<AnimEventHandle>>();
            _dicHandleEvent.Add(clipName, dicTimeHandles);
        }

        if (!_dicHandleEvent[clipName].ContainsKey(normalizedTime))
        {
            List<AnimEventHandle> listHandles = new List<AnimEventHandle>();
            _dicHandleEvent[clipName].Add(normalizedTime, listHandles);
        }

        _dicHandleEvent[clipName][normalizedTime].Add(handle);
    }

    /// <summary>
    /// 清除动画所有事件
    /// </summary>
    public void ClearAnimationEvent(AnimationClip clip)
    {
        if (_dicHandleEvent.ContainsKey(clip.name))
        {
            _dicHandleEvent.Remove(clip.name);
        }

        // Clears every event on the clip, including events that were not added through this
        // loader.
        clip.events = null;
    }

    private bool CheckHaveAnimationEvent(string clipName, float normalizedTime)
    {
        if (_dicHandleEvent.ContainsKey(clipName) && _dicHandleEvent[clipName].ContainsKey(normalizedTime))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取当前正在播放的动画片段名
    /// </summary>
    private string GetCurPlayingClipName()
    {
        switch (_animComType)
        {
            case AnimComType.Animation:
                // Returns the first state reported as playing. During a cross-fade, more than one
                // may be playing and enumeration order decides.
                foreach (AnimationState clip in _animation)
                {
                    if (_animation.IsPlaying(clip.name))
                        return clip.name;
                }
                break;
            case AnimComType.Animator:
                // Layer 0 only. A clip whose name matches the current state wins; otherwise the
                // first clip is used, and null if there are none.
                AnimatorStateInfo state = _animator.GetCurrentAnimatorStateInfo(0);
                AnimatorClipInfo[] clips = _animator.GetCurrentAnimatorClipInfo(0);
                foreach (AnimatorClipInfo item in clips)
                {
                    if (state.IsName(item.clip.name))
                        return item.clip.name;
                }
                if (clips.Length > 0)
                    return clips[0].clip.name;
                break;
        }

        return null;
    }
}
