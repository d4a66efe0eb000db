/*
 * Plays the in-fight overlays for round start, time out and knockout, each on its own Animation
 * child. Each public Play method stores a caller callback, shows the dialog and starts its clip.
 * InitAnimEvent binds an event at time 1 of each clip that hides the dialog and then calls the
 * stored callback. The round start clip has a second event that plays the fight sound partway
 * through.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundDialog : BaseDialog<RoundDialog>
{
    #region 播放动画处理

    /// <summary>
    /// Callback signature for the end of any of the three overlays.
    /// </summary>
    public delegate void OnAnimEndHandle();

    /// <summary>
    /// Each field keeps the last handler passed to its Play method; a newer call replaces it.
    /// </summary>
    private OnAnimEndHandle _onRoundCutDownAnimEndHandle;
    private OnAnimEndHandle _onTimeOutPlayEndHandle;
    private OnAnimEndHandle _onKOPlayEndHandle;

    #endregion

    #region 私有字段


    private const string ANIM_ROUND_START_NAME = "RoundDialogIn";
    private const string ANIM_TIME_OUT_NAME = "RoundTimeOut";
    private const string ANIM_NAME_KO = "UI_MidKO";

    private float _time;



    private Animation _animRoundStart;
    private Animation _animTimeOut;
    private Animation _animKo;

    private Text _txtRound;
    private Text _txtTimeOut;
    private Text _txtFight;



    #endregion

    #region 重写

    public override void Init()
    {
        base.Init();
        _animRoundStart = PanelTran.Find("MidRoundStart").GetComponent<Animation>();
        _animTimeOut = PanelTran.Find("MidTimeOut").GetComponent<Animation>();
        _txtTimeOut = PanelTran.Find("MidTimeOut/Txt_TimeOut").GetComponent<Text>();
        _animKo= PanelTran.Find("MidKO").GetComponent<Animation>();

        _txtFight = PanelTran.Find("MidRoundStart/Txt_Fight").GetComponent<Text>();

        InitAnimEvent();
    }

    public override void AfterShow()
    {
        Debug.Log("+++ RoundDialog.AfterShow");
        base.AfterShow();

        _txtTimeOut.text = LanguageManager.Instance.GetValue(1004002);
        _txtFight.text = LanguageManager.Instance.GetValue(1003004);
    }

    public override void AfterHide()
    {
        base.AfterHide();

    }

    #endregion

    #region 播放动画外部方法

    /// <summary>
    /// 播放动画。
    /// </summary>
    /// <param name="handle"></param>
    public void PlayRoundAnim(OnAnimEndHandle handle)
    {
        // Only rounds 1 to 3 have a sound; any other round number plays the animation without one.
        switch (CompetitionManager.Instance.CurRound)
        {
            case 1:
                UISounds.Instance.PlaySound(UISounds.UISoundType.Round1,0f);
                break;
            case 2:
                UISounds.Instance.PlaySound(UISounds.UISoundType.Round2, 0f);
                break;
            case 3:
                UISounds.Instance.PlaySound(UISounds.UISoundType.Round3, 0f);
                break;
            default:
                break;
        }

        _onRoundCutDownAnimEndHandle = handle;

        Show(true);

        _animRoundStart.Play(ANIM_ROUND_START_NAME);
    }

    /// <summary>
    /// 播放时间到动画。
    /// </summary>
    /// <param name="handle"></param>
    public void PlayTimeOut(OnAnimEndHandle handle)
    {
        // The bell starts before the overlay is shown.
        UISounds.Instance.PlaySound(UISounds.UISoundType.Bell, 0f);

        _onTimeOutPlayEndHandle = handle;

        Show(true);
        _animTimeOut.Play(ANIM_TIME_OUT_NAME);
    }

    /// <summary>
    /// 播放KO动画。
    /// </summary>
    public void PlayKO(OnAnimEndHandle handle)
    {
        _onKOPlayEndHandle = handle;

        Show(true);
        _animKo.Play(ANIM_NAME_KO);

        // The KO sound starts after the clip.
        UISounds.Instance.PlaySound(UISounds.UISoundType.KO, 0f);
    }

    #endregion  

    /// <summary>
    /// 开始画面播放结束处理。
    /// </summary>
    private void OnRoundStartPlayEnd()
    {
        // Hide runs before the callback, so a handler that shows this dialog again, for example to
        // play the next overlay, is not undone.
        Hide();
        // A null handler is allowed and is simply skipped.
        if(_onRoundCutDownAnimEndHandle != null)
        {
            _onRoundCutDownAnimEndHandle();
        }
    }

    private void OnRoundStartShowFight()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.Fight,0f);
    }

    private void OnTimeOutPlayEnd()
    {
        Hide();
        if(_onTimeOutPlayEndHandle != null)
        {
            _onTimeOutPlayEndHandle();
        }
    }

    private void OnKoPlayEnd()
    {
        Hide();
        if(_onKOPlayEndHandle != null)
        {
            _onKOPlayEndHandle();
        }
    }
    
    #region 动画

    private void InitAnimEvent()
    {
        AnimationClip roundStartAnimClip = _animRoundStart.GetClip(ANIM_ROUND_START_NAME);
        AnimationEventLoader roundStartAnimEventLoader = AnimationEventLoader.BuildBind(_animRoundStart);
        roundStartAnimEventLoader.AddAnimationEvent(roundStartAnimClip, 1, OnRoundStartPlayEnd);
        // The event at time 0.716 of the same clip plays the fight sound while the round start
        // overlay is still on screen.
        roundStartAnimEventLoader.AddAnimationEvent(roundStartAnimClip, 0.716f, OnRoundStartShowFight);

        // The time out and KO clips only need the end event.
        AnimationClip timeOutAnimClip = _animTimeOut.GetClip(ANIM_TIME_OUT_NAME);
        AnimationEventLoader timeOutAnimEventLoader = AnimationEventLoader.BuildBind(_animTimeOut);
        timeOutAnimEventLoader.AddAnimationEvent(timeOutAnimClip, 1, OnTimeOutPlayEnd);

        AnimationClip koClip = _animKo.GetClip(ANIM_NAME_KO);
        AnimationEventLoader koEventLoader = AnimationEventLoader.BuildBind(_animKo);
        koEventLoader.AddAnimationEvent(koClip, 1, OnKoPlayEnd);
    }

    #endregion
}
