/*
 * Drives a full-screen curtain whose animation clips cover or uncover the screen and whose
 * animation events call back into the caller. PlayCompleteInterlude stores two callbacks: the
 * first runs at the clip's 0.5 event and the second at its 1.0 event, just before hiding.
 * PlayHideCurtain stores one callback that runs after Hide. Init must run first to fetch the
 * Animation and register these events.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurtainDialog : BaseDialog<CurtainDialog>
{
    public delegate void OnAnimEventHandle();

    /// <summary>
    /// 幕布打开播放动画名称
    /// </summary>
    private const string ANIM_NAME_SHOW = "CurtainShow";
    /// <summary>
    /// 幕布隐藏播放动画名称
    /// </summary>
    private const string ANIM_NAME_HIDE = "CurtainHide";
    /// <summary>
    /// 幕布完全覆盖播放动画名字
    /// </summary>
    private const string ANIM_NAME_COMPLETE = "CurtainCompleteInterlude";
    /// <summary>
    /// 在该动画播放期间，按顺序播放帧事件，帧标签
    /// </summary>
    private OnAnimEventHandle _onCurtainBlackHandle, _onCurtainEndHandle;
    /// <summary>
    /// 等待幕笔动画播放完的事件
    /// </summary>
    private OnAnimEventHandle _onCurtainAnimHideEndHandle;
    private Animation _anim;

    public override void Init()
    {
        base.Init();
        _anim = PanelTran.GetComponent<Animation>();
        InitAnimEvent();
    }

    /// <summary>
    /// When shown, the curtain is transparent but blocks input; ShowBlackCurtain later sets alpha
    /// to 1 to make it opaque.
    /// </summary>
    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
        _canvasGroup.alpha = 0;
    }

    /// <summary> 显示幕布全黑背板</summary>
    public void ShowBlackCurtain()
    {
        Show();
        _canvasGroup.alpha = 1;
    }

    /// <summary> 播放幕布覆盖动画</summary>
    public void PlayShowCurtain()
    {
        Show();
        _anim.Play(ANIM_NAME_SHOW);
    }

    /// <summary> 播放幕布隐藏动画</summary>
    public void PlayHideCurtain(OnAnimEventHandle onAnimEndHandle)
    {
        _onCurtainAnimHideEndHandle = onAnimEndHandle;
        _anim.Play(ANIM_NAME_HIDE);
    }

    /// <summary>
    /// 播放幕布转场动画
    /// </summary>
    public void PlayCompleteInterlude(OnAnimEventHandle onShowBlackHandle, OnAnimEventHandle onEndShowCurtainHandle = null)
    {
        // Each call replaces the stored handlers, and they are not cleared after running, so they
        // stay set until the next call.
        _onCurtainBlackHandle = onShowBlackHandle;
        _onCurtainEndHandle = onEndShowCurtainHandle;
        Show();
        _anim.Play(ANIM_NAME_COMPLETE);
    }

    private void OnCompleteInterludeMid()
    {
        if (_onCurtainBlackHandle != null)
        {
            _onCurtainBlackHandle();
        }
    }

    /// <summary>
    /// The end handler runs before Hide, whereas OnAnimHideEnd hides first and then calls back.
    /// </summary>
    private void OnCompleteInterludeLast()
    {
        if (_onCurtainEndHandle != null)
        {
            _onCurtainEndHandle();
        }
        Hide();
    }

    private void OnAnimHideEnd()
    {
        Hide();
        if (_onCurtainAnimHideEndHandle != null)
        {
            _onCurtainAnimHideEndHandle();
        }
    }

    public override void SetHierarchy(bool isLast, int index = 0)
    {
        base.SetHierarchy(isLast, index);
    }

    private void InitAnimEvent()
    {
        AnimationClip curtainClip = _anim.GetClip(ANIM_NAME_COMPLETE);
        AnimationEventLoader animEvent = AnimationEventLoader.BuildBind(_anim);
        animEvent.AddAnimationEvent(curtainClip, 0.5f, OnCompleteInterludeMid);
        animEvent.AddAnimationEvent(curtainClip, 1f, OnCompleteInterludeLast);
        animEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_HIDE), 1f, OnAnimHideEnd);
    }
}
