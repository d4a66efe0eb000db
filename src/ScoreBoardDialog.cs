/*
 * Drives the score board shown after a round or a finished match. It shows both boxers' statistics
 * and swaps them between round and total figures, plays the win or lose result and the KO effect,
 * and animates the club's score, level and experience bar. Init finds the child widgets and hooks
 * animation events. AfterShow resets state and subscribes Update to UITimerManager, and Update
 * runs the round or match-finished logic depending on CompetitionManager.IsFinish. Animation
 * events chain the later steps, and BindBoxerState must run before showing because the statistics
 * lookups read its stored states.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardDialog : BaseDialog<ScoreBoardDialog>
{
    private const string ANIM_NAME_DIALOG_IN = "UI_Settlement_In";
    private const string ANIM_NAME_DIALOG_OUT = "UI_Settlement_Out";
    private const string ANIM_NAME_STATIS_SWITCH = "UI_Settlement_StatisSwitch";
    private const string ANIM_NAME_DIALOG_RESULT = "UI_Settlement_Result";
    private const string ANIM_NAME_CLICK_TO_NEXT = "ReadyClickToNext";
    private const string ANIM_NAME_KO_EFFECT = "UI_SettlementKOEffectIn";

    /// <summary>
    /// Seconds between automatic round/total swaps while the match is still running.
    /// </summary>
    private const float CHANGE_STATIS_TIME = 5.0f;
    /// <summary>
    /// Seconds to wait after a finished match before the last swap, which leads into the result
    /// animation.
    /// </summary>
    private const float CHANGE_STATIS_RESULT_TIME = 3.0f;
    /// <summary>
    /// Denominator of every lerp t below, so t = elapsed / 1.0 and a value reaches its target after
    /// one second on its timer.
    /// </summary>
    private const float LERP_CLUB_INFO_TIME = 1.0f;

    /// <summary>
    /// Which statistics set is on screen; it also picks the direction the switch clip plays in.
    /// </summary>
    private enum StatisType
    {
        Round,
        Total
    }

    public delegate void OnAnimEventHandle();
    /// <summary>
    /// Run by OnAnimSwitchStatisEnd; each PlayAnimSwitchStatis call overwrites it, so a call
    /// without a handler clears an earlier one.
    /// </summary>
    OnAnimEventHandle _onSwitchStatisEndHandle;
    private CameraScoreBoard _cameraScoreBoard;
    private Button _btnClickToNext;
    private Animation _animDialog;
    private Animation _animClickToNext;

    private ScoreBoardInfo _blueScoreBoardInfo;
    private ScoreBoardInfo _redScoreBoardInfo;
    private Text _txtClickToNext;
    private CanvasGroup _txtClickToNextCanvasGroup;
    private Text _txtCenterRound;
    private Text _txtCenterWin;
    private GameObject _goPlayerWin;
    private GameObject _goPlayerLose;
    private bool _isChangedStatis;
    /// <summary>
    /// Step of the match-finished logic; only Stage.One does work, so moving to Two makes the
    /// result sequence start exactly once per showing.
    /// </summary>
    private Stage _finishCompetitionUpdateLogicStage;

    //Injury Effect
    Animation _animKOEffect;
    Transform _goKoRoot;
    Transform _blueKOPos;
    Transform _redKOPos;


    #region ClubInfo
    private Text _txtRank;
    private Text _txtScore;
    private Text _txtClubLv;
    private Image _imgClubFlag;
    private Image _imgClubColor;
    private Image _imgClubExp;

    /// <summary>
    /// Set by OpenLerpClubInfo after settlement; while true, Update eases the club widgets toward
    /// the saved values.
    /// </summary>
    private bool _isLerpClubInfo;
    /// <summary>
    /// Displayed level and score during the lerp, seeded from the saved data by RecordCurClubInfo.
    /// </summary>
    private int _curLerpClubLv;
    private int _curLerpClubScore;
    /// <summary>
    /// Lerp timers; the experience one restarts at every level-up so each bar fill gets its own
    /// second.
    /// </summary>
    private float _lerpClubScoreTime;
    private float _lerpClubExpTime;
    #endregion

    #region RoundInfo
    private string _blueName;
    private string _redName;
    private string _bluePathFlag;
    private string _redPathFlag;
    private BoxerState _blueState;
    private BoxerState _redState;

    private StatisType _statisType;
    #endregion

    /// <summary>
    /// Seconds since the last statistics swap, compared with CHANGE_STATIS_TIME or
    /// CHANGE_STATIS_RESULT_TIME.
    /// </summary>
    private float _switchStatisTime;

    private enum Stage
    {
        One,
        Two,
        Three
    }



    public override void Init()
    {
        base.Init();

        // Each Find path must exist under PanelTran, since GetComponent is called on the result
        // without a check and a missing child throws here.
        _animDialog = PanelTran.GetComponent<Animation>();
        _animClickToNext = PanelTran.Find("Txt_ClickToNext").GetComponent<Animation>();
        _btnClickToNext = PanelTran.Find("Btn_ClickIn").GetComponent<Button>();

        _blueScoreBoardInfo = new ScoreBoardInfo(PanelTran.Find("PlayerInfo"));
        _redScoreBoardInfo = new ScoreBoardInfo(PanelTran.Find("EnemyInfo"));
        _txtClickToNextCanvasGroup = PanelTran.Find("Txt_ClickToNext").GetComponent<CanvasGroup>();

        _txtClickToNext = PanelTran.Find("Txt_ClickToNext").GetComponent<Text>();
        _txtCenterRound = PanelTran.Find("Center/Txt_Round").GetComponent<Text>();
        _txtCenterWin = PanelTran.Find("Center/Txt_Result").GetComponent<Text>();
        _txtRank = PanelTran.Find("ClubInfo/Content/TxtRank").GetComponent<Text>();
        _txtScore = PanelTran.Find("ClubInfo/Content/TxtRank/Rank").GetComponent<Text>();
        _txtClubLv = PanelTran.Find("ClubInfo/Content/LevelBar/Level/TxtLevel").GetComponent<Text>();
        _imgClubFlag = PanelTran.Find("ClubInfo/Content/IconClubFlag/ClubLogo").GetComponent<Image>();
        _imgClubColor = PanelTran.Find("ClubInfo/Content/IconClubFlag").GetComponent<Image>();
        _imgClubExp = PanelTran.Find("ClubInfo/Content/LevelBar/Bar").GetComponent<Image>();
        _goPlayerWin = PanelTran.Find("Center/Img_Circle/ImgPlayerWin").gameObject;
        _goPlayerLose = PanelTran.Find("Center/Img_Circle/ImgPlayerFail").gameObject;
        _animKOEffect = PanelTran.Find("KOGo").GetComponent<Animation>();
        _goKoRoot = PanelTran.Find("KOGo");
        _blueKOPos = PanelTran.Find("BlueKOPos");
        _redKOPos = PanelTran.Find("RedKOpOS");

        // Ties the clips to the flow: the in clip enables the button, the switch clip changes
        // statistics and then runs the stored handler, the out clip reloads the round and then
        // resumes battle, and the result clip shows the winner and then settles.
        AnimationEventLoader tempAnimLoader = AnimationEventLoader.BuildBind(_animDialog);
        tempAnimLoader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_IN), 1.0f, OnAnimDialogInEnd);
        tempAnimLoader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_STATIS_SWITCH), 0.5f, OnAnimSwitStatisMid);
        tempAnimLoader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_STATIS_SWITCH), 1.0f, OnAnimSwitchStatisEnd);
        tempAnimLoader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_OUT), 285.0f / 1000.0f, OnAnimDialogOutChangeRound);
        tempAnimLoader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_OUT), 1.0f, OnAnimDialogOutEnd);
        tempAnimLoader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_RESULT), 333f / 1000.0f, OnAnimCompetitionResultMid);
        tempAnimLoader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_RESULT), 1.0f, OnAnimCopetitionResultEnd);

        // The listener passes the button itself so OnBtnClick can check which button fired.
        _btnClickToNext.onClick.AddListener(delegate () {
            OnBtnClick(_btnClickToNext);
        });
    }

    /// <summary>
    /// Resets the dialog for a fresh showing: round statistics and round number are redrawn, timers
    /// restart, the finished stage returns to One and the club lerp stays off until settlement.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        Debug.Log("+++ ScoreBoardDialog.AfterShow");
        AdVedioCallBack.Instance.showDelayOver();

        // The banner stays up while the dialog is shown and AfterHide hides it again.
        AlneNorAdManager.Instance.ShowBanner(AlneNorSdk.TOP, AlneNorSdk.PAGE_SUCCESS);

        _txtRank.text = LanguageManager.Instance.GetValue(1009014);

        // The KO effect stays hidden until the result clip's end event decides whether to show it.
        HideKOEffect();
        _txtClickToNext.text = LanguageManager.Instance.GetValue(1008011);

        SetClubInfo();
        ShowRoundStatis();
        ShowCenterRound();
        ReSetChangeStatisTime();
        _isChangedStatis = false;
        _finishCompetitionUpdateLogicStage = Stage.One;
        _isLerpClubInfo = false;

        // Update is ticked by UITimerManager; AfterHide and PlayDialogHide remove it with a new
        // delegate, which works because delegates for the same instance method compare equal.
        UITimerManager.Instance.UpdateDelegateEvent += new UITimerManager.UpdateDelegate(Update);
    }

    public override void AfterHide()
    {
        base.AfterHide();

        UITimerManager.Instance.UpdateDelegateEvent -= new UITimerManager.UpdateDelegate(Update);

        AlneNorAdManager.Instance.HideBanner();
    }

    /// <summary>
    /// Runs the round timer or the match-finished stages, then advances the club lerp if it is
    /// open.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (!CompetitionManager.Instance.IsFinish)
        {
            RoundFinishUpdateLogic();
        }
        else
        {
            CompetitionFinishUpdateLogic();
        }

        if (_isLerpClubInfo)
        {
            // Both timers only grow here, and Mathf.Lerp clamps t = elapsed / LERP_CLUB_INFO_TIME
            // at 1.
            _lerpClubScoreTime += Time.deltaTime;
            _lerpClubExpTime += Time.deltaTime;

            if (_curLerpClubScore != SaveDataManager.Instance.CurClubScore)
            {
                // Each frame lerps from the already moved value, so the number eases out and lands
                // on the target once t reaches 1; e.g. 100 toward 200 at t = 0.25 gives 125, and
                // the int cast drops fractions.
                _curLerpClubScore = (int)Mathf.Lerp(_curLerpClubScore, SaveDataManager.Instance.CurClubScore, _lerpClubScoreTime / LERP_CLUB_INFO_TIME);
                _txtScore.text = _curLerpClubScore.ToString();
            }

            // While the shown level trails the saved one, the bar fills to 1 and rolls over; going
            // from level 3 to 5 fills it twice, each time raising the level text by one and
            // resetting fill and timer.
            if (_curLerpClubLv != SaveDataManager.Instance.CurClubLv)
            {
                _imgClubExp.fillAmount = Mathf.Lerp(_imgClubExp.fillAmount, 1.0f, _lerpClubExpTime / LERP_CLUB_INFO_TIME);

                // Fill hits exactly 1 only when t reaches 1, after one full second on the
                // experience timer.
                if (_imgClubExp.fillAmount >= 1.0f)
                {

                    _curLerpClubLv++;
                    UISounds.Instance.PlaySound(UISounds.UISoundType.UpLevel);

                    _txtClubLv.text = _curLerpClubLv.ToString();
                    _imgClubExp.fillAmount = 0.0f;
                    _lerpClubExpTime = 0.0f;
                }
            }
            else
            {
                // Once the levels match, the bar eases toward the saved experience fraction, e.g.
                // 30 of 120 gives 0.25.
                float tempTargetExpFill = (float)SaveDataManager.Instance.CurClubExp / (float)SaveDataManager.Instance.CurUpClubExp;
                if(_imgClubExp.fillAmount != tempTargetExpFill)
                {
                    _imgClubExp.fillAmount = Mathf.Lerp(_imgClubExp.fillAmount, tempTargetExpFill, _lerpClubExpTime / LERP_CLUB_INFO_TIME);
                }
            }
        }
    }

    /// <summary>
    /// While rounds remain, swaps the statistics every CHANGE_STATIS_TIME seconds with no end
    /// handler, for as long as Update is subscribed.
    /// </summary>
    private void RoundFinishUpdateLogic()
    {
        _switchStatisTime += Time.deltaTime;

        if (_switchStatisTime > CHANGE_STATIS_TIME)
        {
            PlayAnimSwitchStatis();
            ReSetChangeStatisTime();
        }
    }

    /// <summary>
    /// After the match, waits CHANGE_STATIS_RESULT_TIME once, swaps the statistics with
    /// PlayCompetitionResult as the end handler and moves to Stage.Two, where nothing else happens.
    /// </summary>
    private void CompetitionFinishUpdateLogic()
    {
        switch (_finishCompetitionUpdateLogicStage)
        {
            case Stage.One:
                _switchStatisTime += Time.deltaTime;

                if (_switchStatisTime > CHANGE_STATIS_RESULT_TIME)
                {
                    PlayAnimSwitchStatis(PlayCompetitionResult);
                    ReSetChangeStatisTime();
                    _finishCompetitionUpdateLogicStage = Stage.Two;
                }
                break;
            case Stage.Two:
                break;
            case Stage.Three:
                break;
        }
    }

    #region Public Method
    public void BindScoreBoardCamera(CameraScoreBoard cameraScoreBoard) //场景加载调用
    {
        _cameraScoreBoard = cameraScoreBoard;
    }

    public void PlayCameraInterlude() //在BattleScene中的动画API中调用，回合结束或者比赛结束时
    {
        // Boxers go off stage first; the interlude plays only if BindScoreBoardCamera supplied a
        // camera.
        CompetitionManager.Instance.BoxerGoOffStage();

        if (_cameraScoreBoard != null)
        {
            _cameraScoreBoard.PlayInterlude();
        }
    }

    #region Anim
    //一开始出现时调用
    public void PlayDialogShow()
    {
        Show();
        // The button stays disabled during the in clip; OnAnimDialogInEnd enables it only for an
        // unfinished match, because after the match the result sequence enables it instead.
        SetBtnClickToNextVisible(false);
        _animDialog.Play(ANIM_NAME_DIALOG_IN);
        BattleDialog.Instance.Hide();
    }

    private void OnAnimDialogInEnd()
    {
        if (!CompetitionManager.Instance.IsFinish)
        {
            SetBtnClickToNextVisible(true);
        }
    }

    //切换回合或者赛事结束时调用
    public void PlayDialogHide()
    {
        // Removing Update first stops the statistics timer from starting a swap during the out
        // clip, and turning off blocksRaycasts stops the dialog from taking clicks.
        UITimerManager.Instance.UpdateDelegateEvent -= new UITimerManager.UpdateDelegate(Update);

        _animDialog.Play(ANIM_NAME_DIALOG_OUT);
        _canvasGroup.blocksRaycasts = false;
        SetBtnClickToNextVisible(false);
    }

    /// <summary>
    /// Runs partway through the out clip, so the next round is loaded and its number shown before
    /// the end event resumes the battle.
    /// </summary>
    private void OnAnimDialogOutChangeRound()
    {
        ReloadNextRound();
    }

    private void OnAnimDialogOutEnd()
    {
        BattleContinue();
    }

    //每个统计界面都要切换时调用
    public void PlayAnimSwitchStatis(OnAnimEventHandle onAnimEndHandle = null)
    {
        _onSwitchStatisEndHandle = onAnimEndHandle;
        // From Round the switch clip plays forward from time 0; from Total it plays backward from
        // its end, so each swap reverses the last one.
        switch (_statisType)
        {
            case StatisType.Round:
                _animDialog[ANIM_NAME_STATIS_SWITCH].speed = 1f;
                _animDialog[ANIM_NAME_STATIS_SWITCH].time = 0f;
                _animDialog.Play(ANIM_NAME_STATIS_SWITCH);
                break;
            case StatisType.Total:
                _animDialog[ANIM_NAME_STATIS_SWITCH].speed = -1f;
                _animDialog[ANIM_NAME_STATIS_SWITCH].time = _animDialog[ANIM_NAME_STATIS_SWITCH].length;
                _animDialog.Play(ANIM_NAME_STATIS_SWITCH);
                break;
        }
    }

    private void OnAnimSwitStatisMid()
    {
        // The data swap happens at the clip's 0.5 event rather than when the clip starts.
        ChangeStatis();
    }

    private void OnAnimSwitchStatisEnd()
    {
        // Within this class only CompetitionFinishUpdateLogic passes a handler, namely
        // PlayCompetitionResult.
        if(_onSwitchStatisEndHandle != null)
        {
            _onSwitchStatisEndHandle();
        }
    }

    //一场赛事结束时调用
    public void PlayCompetitionResult()
    {
        _animDialog.Play(ANIM_NAME_DIALOG_RESULT);
    }

    private void OnAnimCompetitionResultMid()
    {
        // Only a blue win plays applause; both branches replace the round text with a win or lose
        // text.
        if (CompetitionManager.Instance.IsBlueWin)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.Applaud);
            _goPlayerWin.SetActive(true);
            _goPlayerLose.SetActive(false);
            _txtCenterRound.gameObject.SetActive(false);
            _txtCenterWin.text = LanguageManager.Instance.GetValue(1008012);
            _txtCenterWin.gameObject.SetActive(true);
        }
        else
        {
            _goPlayerWin.SetActive(false);
            _goPlayerLose.SetActive(true);
            _txtCenterRound.gameObject.SetActive(false);
            _txtCenterWin.text = LanguageManager.Instance.GetValue(1008013);
            _txtCenterWin.gameObject.SetActive(true);
        }
    }

    private void OnAnimCopetitionResultEnd()
    {
        // ShowKOEffect returns early unless the match ended by KO.
        ShowKOEffect();
        // After 0.5 s the club values are recorded before SettleBoxerAndClubInfo runs, so the lerp
        // starts from the values held before settlement and moves toward whatever SaveDataManager
        // holds afterwards.
        UITimerManager.Instance.AddDelayInvoke(0.5f, delegate () {
            SetBtnClickToNextVisible(true);
            RecordCurClubInfo();
            CompetitionManager.Instance.SettleBoxerAndClubInfo();
            OpenLerpClubInfo();
        });
    }
    #endregion
    #endregion

    /// <summary>
    /// Stores what every later statistics refresh uses; each state's BoxerCode keys the
    /// ScoreCalculManager lookups.
    /// </summary>
    public void BindBoxerState(string blueName, string bluePathFlag, BoxerState blueBoxerState
                             , string redName, string redPathFlag, BoxerState redBoxerState)
    {
        _blueName = blueName;
        _redName = redName;
        _bluePathFlag = bluePathFlag;
        _redPathFlag = redPathFlag;
        _blueState = blueBoxerState;
        _redState = redBoxerState;
    }

    private void ShowCenterRound()
    {
        _txtCenterRound.gameObject.SetActive(true);
        _txtCenterWin.gameObject.SetActive(false);
        // The localized label, a space, then CurRound.
        _txtCenterRound.text = LanguageManager.Instance.GetValue(1008010) + " " + CompetitionManager.Instance.CurRound;
    }

    #region 统计
    private void ShowRoundStatis()
    {
        _blueScoreBoardInfo.ShowInfo(_blueName, _bluePathFlag, ScoreCalculManager.Instance.GetRoundScoreData(_blueState.BoxerCode));
        _redScoreBoardInfo.ShowInfo(_redName, _redPathFlag, ScoreCalculManager.Instance.GetRoundScoreData(_redState.BoxerCode));
        _statisType = StatisType.Round;
    }

    private void ShowTotalStatis()
    {
        _blueScoreBoardInfo.ShowInfo(_blueName, _bluePathFlag, ScoreCalculManager.Instance.GetTotalScoreData(_blueState.BoxerCode));
        _redScoreBoardInfo.ShowInfo(_redName, _redPathFlag, ScoreCalculManager.Instance.GetTotalScoreData(_redState.BoxerCode));
        _statisType = StatisType.Total;
    }
    #endregion

    #region ClubInfo
    private void SetClubInfo()
    {
        // Sets the club widgets straight to the saved values, with no lerp.
        _txtScore.text = SaveDataManager.Instance.CurClubScore.ToString();
        _txtClubLv.text = SaveDataManager.Instance.CurClubLv.ToString();
        _imgClubFlag.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubLogoIconPath);
        _imgClubColor.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubColorPath);
        // Casting the numerator to float keeps the fraction, e.g. 45 / 90 gives 0.5.
        _imgClubExp.fillAmount = (float)SaveDataManager.Instance.CurClubExp / SaveDataManager.Instance.CurUpClubExp;
    }

    private void RecordCurClubInfo()
    {
        _curLerpClubScore = SaveDataManager.Instance.CurClubScore;
        _curLerpClubLv = SaveDataManager.Instance.CurClubLv;
    }

    private void OpenLerpClubInfo()
    {
        _lerpClubScoreTime = 0;
        _lerpClubExpTime = 0;
        _isLerpClubInfo = true;
    }
    #endregion

    public void ChangeStatis()
    {
        // Toggles to the other set; ShowRoundStatis and ShowTotalStatis also record which set is
        // now shown.
        switch (_statisType)
        {
            case StatisType.Round:
                ShowTotalStatis();
                break;
            case StatisType.Total:
                ShowRoundStatis();
                break;
        }
    }

    private void ReSetChangeStatisTime()
    {
        _switchStatisTime = 0.0f;
    }

    private void ReloadNextRound()
    {
        CompetitionManager.Instance.ReloadNextRound();
        ShowCenterRound();
    }

    private void BattleContinue()
    {
        CompetitionManager.Instance.BoxerAppearOnStage();
        // Unlike PlayCameraInterlude this has no null check, so a camera must have been bound
        // first.
        _cameraScoreBoard.BattleContinue();
    }

    #region Injury Logic
    void ShowKOEffect()
    {
        if (!CompetitionManager.Instance.IsKoFinish)
        {
            return;
        }
        if (CompetitionManager.Instance.IsBlueWin)
        {
            // The KO effect goes over the loser: red when blue wins, otherwise blue.
            _goKoRoot.position = _redKOPos.position;
        }
        else
        {
            _goKoRoot.position = _blueKOPos.position;
        }

        _goKoRoot.gameObject.SetActive(true);
        _animKOEffect.Play(ANIM_NAME_KO_EFFECT);
    }

    void HideKOEffect()
    {
        _goKoRoot.gameObject.SetActive(false);
    }
    #endregion

    void SetBtnClickToNextVisible(bool isVisible)
    {
        // Only the Button component is toggled; alpha returns to 0 on every call, so the text
        // stays hidden unless the ReadyClickToNext clip changes it.
        _btnClickToNext.enabled = isVisible;
        _txtClickToNextCanvasGroup.alpha = 0;
        if (isVisible)
        {
            _animClickToNext.Play(ANIM_NAME_CLICK_TO_NEXT);
        }
        else
        {
            _animClickToNext.Stop(ANIM_NAME_CLICK_TO_NEXT);
        }
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClickToNext)
        {
            // Both settlement tunes and the cheer BGM stop first; an unfinished match hides the
            // dialog for the next round, a blue win goes to the reward flow and a loss goes back
            // to the main menu.
            BattleSounds.Instance.StopSound(BattleSounds.BattleSoundType.BGM_Settle);
            BattleSounds.Instance.StopSound(BattleSounds.BattleSoundType.BGM_RoundEnd);
            UISounds.Instance.StopBgmCheer();
            if (CompetitionManager.Instance.IsFinish)
            {
                if (CompetitionManager.Instance.IsBlueWin)
                {
                    WinClickToNext();
                }
                else
                {
                    ClickToBackMainMenu();
                }
            }
            else
            {
                PlayDialogHide();
            }
        }
    }

    private void WinClickToNext()
    {
        SetBtnClickToNextVisible(false);

        // Item 1001 supplies the reward icon and name, and the base win money is added at once.
        ItemContent tmpItemInfo = UtilsTools.FindItemContent(1001);
        string name = LanguageManager.Instance.GetValue(tmpItemInfo.NameId);
        SaveDataManager.Instance.AddMoney(PlayerDataManager.Instance.CompetitionWinMoney);
        // If BonusDialog runs the last delegate, it adds four times the base on top, e.g. 100 then
        // 400 more for 500 in total, and updates the reward count and record time.
        BonusDialog.Instance.ShowBonusGetItemTips(tmpItemInfo.IconPath, name, PlayerDataManager.Instance.CompetitionWinMoney, ClickToBackMainMenu, delegate ()
        {
            SaveDataManager.Instance.AddMoney(PlayerDataManager.Instance.CompetitionWinMoney * 4);
            Debug.Log("+++ X5 Reward Get");
            SaveDataManager.Instance.AddRewardDoubleTime();
            SaveDataManager.Instance.RefreshRewardDoubleRecordTime();
        });

    }

    private void ClickToBackMainMenu()
    {
        SetBtnClickToNextVisible(false);
        // Club battles are simulated before the scene at index 2 loads.
        SaveDataManager.Instance.SimulateClubBattle();
        SceneMoudle.SceneManager.Instance.LoadSceneByIndex(2);
    }

    private static void FinishGivePrize()
    {
        // Adds only the base win money and shows no dialog, unlike WinClickToNext.
        SaveDataManager.Instance.AddMoney(PlayerDataManager.Instance.CompetitionWinMoney);
        SaveDataManager.Instance.AddRewardDoubleTime();//增加5倍领取次数
        SaveDataManager.Instance.RefreshRewardDoubleRecordTime();//主动刷新一次5倍领取记录时间，以防用户在界面上保持超过24小时
    }
}
