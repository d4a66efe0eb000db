/*
 * Keeps the player's session state in a singleton that is created on first use and survives scene
 * loads. It covers timed energy regeneration, match cost and prize, daily and ad-video reward
 * availability, and the win and defeat streaks that set flags for VIP, package and rating popups.
 * Money, energy, VIP status and reward dates live in SaveDataManager and PlayerPrefsTools; this
 * class only caches flags and counters. UI code reads a flag, shows the popup, then calls the
 * matching Done method to clear it. Regeneration runs in Update only between
 * OpenEnergyRecoveryLogic and CloseEnergyRecoveryLogic.
 */
using UnityEngine;

public class PlayerDataManager : MonoBehaviour
{
    public delegate void DoneGetVideoAdAwardEventHandle();
    public DoneGetVideoAdAwardEventHandle OnDoneGetVideoAdAwardMoneyEvent;
    public DoneGetVideoAdAwardEventHandle OnDoneGetVideoAdAwardEnergyEvent;

    /// <summary>
    /// Created on first access of Instance; the lock object keeps two threads from creating it at
    /// once.
    /// </summary>
    private static PlayerDataManager _instance;
    private static readonly object _lock = new object();

    private bool _isOpenRecoveryEnergy = false;//控制是否开始记录体力恢复
    private long _lastRecoveryEnergyTimeStamp = 0;//上次记录的恢复体力的时间
    private int _recoveryEnergySecond = 0;//剩余的恢复时间

    private bool _isNeedShowDayVip = true;//控制是否显示每日vip 弹窗
    private bool _isNeedShowFirstCompetitionVip = false;//第一次打比赛失败后显示充值弹窗
    private bool _isNeedShowDefeatVip = false;//对局失败两次后显示充值弹窗
    private bool _isNeedShowSuperPackageWhenWin = false;//是否需要在胜利后显示超值礼包
    private bool _isNeedShowInterstitialWhenWin = false;//是否需要在胜利后显示插屏
    private bool _isNeedShowEvaluationWhenWin = false;//是否需要在胜利后显示评价奖励

    private int _defeatNum = 0;//对局失败次数
    private int _winNum = 0;//对局胜利次数

    private bool _haveDayAward = false;//控制是否有每天签到奖励(300金币)
    private bool _haveVideoAdAwardMoney = false;//控制是否有广告接口奖励800金币
    private bool _haveVideoAdAwardEnergy = false;//控制是否有广告接口奖励3体力
    private bool _haveVideoAdAwardDouble = false;//控制是否有胜利奖励翻倍的广告入口

    /// <summary>
    /// Counts wins in a row, but only after the first rating popup has been shown; see
    /// AddVictoryNum.
    /// </summary>
    private int _consecutiveVictoryNum = 0;
    private bool _isNeedShowEvaluationDialog = false;//控制是否显示OPPO快应用评价弹窗
    private bool _haveEvaluated = false;//是否已经评价过
    private bool _closedFiveStarWind = false;//5星评分界面是否已经关闭

    private bool ShowInterstitialOneTimePerDay = false;

    /// <summary>
    /// Set before a match by SetCompetitionCost and CalculWinMoney and read afterwards; they keep
    /// their values until the next call.
    /// </summary>
    private int _competitionWinMoney = 0;
    private int _competitionCostMoney = 0;
    private int _competitionCostEnergy = 0;

    public static PlayerDataManager Instance
    {
        get
        {
            // The outer test skips the lock once the instance exists; the inner test stops a
            // caller that waited on the lock from creating a second one.
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        // A dedicated GameObject hosts the component so Update runs;
                        // DontDestroyOnLoad keeps it, and its in-memory counters, across scenes.
                        // Init runs before Instance returns, so callers never see uninitialised
                        // flags.
                        GameObject playerData_GameObject = new GameObject("(Singleton)PlayerData");
                        DontDestroyOnLoad(playerData_GameObject);
                        _instance = playerData_GameObject.AddComponent<PlayerDataManager>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    #region Getter/Setter
    public int CompetitionWinMoney
    {
        get { return _competitionWinMoney; }
    }

    public int CompetitionCostMoney
    {
        get { return _competitionCostMoney; }
    }

    public int CompetitionCostEnergy
    {
        get { return _competitionCostEnergy; }
    }

    public int RecoveryEnergySecond
    {
        get { return _recoveryEnergySecond; }
    }

    public bool IsNeedShowDayVip
    {
        get { return _isNeedShowDayVip; }
    }

    public bool IsNeedShowFirstCompetitionVip
    {
        get { return _isNeedShowFirstCompetitionVip; }
    }

    public bool IsNeedShowDefeatVip
    {
        get { return _isNeedShowDefeatVip; }
    }

    public bool IsNeedShowSuperPackageWhenWin
    {
        get { return _isNeedShowSuperPackageWhenWin; }
    }

    public bool IsNeedShowInterstitialWhenWin
    {
        get { return _isNeedShowInterstitialWhenWin; }
    }

    public bool HaveDayAward
    {
        get { return _haveDayAward; }
    }

    public bool HaveVideoAdAwardMoney
    {
        get { return _haveVideoAdAwardMoney; }
    }

    public bool HaveVideoAdAwardEnergy
    {
        get { return _haveVideoAdAwardEnergy; }
    }

    public bool HaveVideoAdAwardDouble
    {
        get { return _haveVideoAdAwardDouble; }
    }

    public bool IsNeedShowEvaluationDialog
    {
        get { return _isNeedShowEvaluationDialog; }
    }

    public bool ClosedFiveStarWind
    {
        get { return _closedFiveStarWind; }
    }
    #endregion

    /// <summary>
    /// Clears all in-memory flags and counters, so streaks and popup flags start fresh each launch.
    /// It then derives reward availability from the saved dates and loads the stored regeneration
    /// time.
    /// </summary>
    private void Init()
    {
        _isOpenRecoveryEnergy = false;
        _isNeedShowDayVip = true;
        _isNeedShowFirstCompetitionVip = false;
        _isNeedShowDefeatVip = false;
        _isNeedShowSuperPackageWhenWin = false;
        _isNeedShowInterstitialWhenWin = false;
        _isNeedShowEvaluationDialog = false;
        _haveEvaluated = false;
        _closedFiveStarWind = false;

        CheckVideoAdAwardState();


        // The daily sign-in reward is offered only when the saved claim date is not today.
        if (!SaveDataManager.Instance.IsSameDayAwardDay)//比较每日签到领取的时间
        {
            _haveDayAward = true;
        }
        else
        {
            _haveDayAward = false;
        }

        _defeatNum = 0;
        _winNum = 0;

        RefreshLastRecoveryEnergyTimeStamp();
    }

    private void Update()
    {
        if (_isOpenRecoveryEnergy)
        {
            RecoveryEnergyLogic();
        }
    }

    #region RecoveryEnergyLogic
    /// <summary>
    /// 重新获取最新恢复体力的时间
    /// </summary>
    private void RefreshLastRecoveryEnergyTimeStamp()
    {
        _lastRecoveryEnergyTimeStamp = PlayerPrefsTools.LastRecoveryEnergyTimeStamp;
    }

    /// <summary>
    /// 打开恢复体力
    /// </summary>
    public void OpenEnergyRecoveryLogic()
    {
        _isOpenRecoveryEnergy = true;
        RefreshLastRecoveryEnergyTimeStamp();

    }

    /// <summary>
    /// 关闭恢复体力
    /// </summary>
    public void CloseEnergyRecoveryLogic()
    {
        _isOpenRecoveryEnergy = false;
    }

    /// <summary>
    /// 体力恢复逻辑
    /// </summary>
    private void RecoveryEnergyLogic()
    {
        // While energy is full, the stored time keeps moving to now, so time spent full never
        // turns into banked energy once energy drops.
        if (SaveDataManager.Instance.IsFullEnergy)
        {
            PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp());
            RefreshLastRecoveryEnergyTimeStamp();
        }
        else
        {
            long timeNowTimeStamp = UtilsTools.GetTimeNowTimeStamp();
            long addOvertime = timeNowTimeStamp - _lastRecoveryEnergyTimeStamp;
            // Example with the non-VIP interval of 600 s: 1500 s elapsed gives 2 energy with 300 s
            // left over. With the VIP interval of 300 s it gives 5 energy and 0 s left over.
            int recoveryEnergyNum = (int)(addOvertime / GetCurRecoveryEnergyTime());//获取到可恢复的体力数量
            int recoveryEnergySecond = (int)(addOvertime % GetCurRecoveryEnergyTime());//获取到剩余的恢复时间

            if (recoveryEnergyNum > 0)
            {
                SaveDataManager.Instance.RecoveryEnergy(recoveryEnergyNum);
                if (!SaveDataManager.Instance.IsFullEnergy)
                {
                    // Backdating by the remainder keeps partial progress: with 300 s left over,
                    // the next point comes 300 s later, not a full interval later. If this refill
                    // reached full, the full-energy branch resets the time next frame.
                    PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp() - recoveryEnergySecond);
                }
                RefreshLastRecoveryEnergyTimeStamp();
            }
            else
            {
                // Seconds until the next point, exposed as RecoveryEnergySecond; for example 600 -
                // 250 = 350 for a non-VIP. It is refreshed only in this branch.
                _recoveryEnergySecond = GetCurRecoveryEnergyTime() - recoveryEnergySecond;
            }
        }
    }

    /// <summary>
    /// Seconds per energy point. It is read on every frame, so a change in VIP status affects the
    /// very next calculation.
    /// </summary>
    private int GetCurRecoveryEnergyTime()
    {
        if (SaveDataManager.Instance.IsVip)
            return 300;//VIP恢复速度是5min
        else
            return 600;//非VIP恢复速度是10min
    }
    #endregion

    #region Competition
    /// <summary>
    /// Example: an entry of 100 pays 300, or 600 for a VIP.
    /// </summary>
    public void CalculWinMoney(int costMoney)
    {
        Debug.Log("+++ PlayerDataManager.CalculWinMoney : " + costMoney);
        if (SaveDataManager.Instance.IsVip)
        {
            _competitionWinMoney = costMoney * 3 * 2; ;//非VIP奖励比赛价格的3倍 VIP为6倍
        }
        else
        {
            _competitionWinMoney = costMoney * 3;//非VIP奖励比赛价格的3倍 VIP为6倍
        }
    }

    /// <summary>
    /// Only records the cost; nothing is deducted until CutCompetitionCost runs.
    /// </summary>
    public void SetCompetitionCost(int costMoney,int costEnergy)
    {
        _competitionCostMoney = costMoney;
        _competitionCostEnergy = costEnergy;
    }

    /// <summary>
    /// Deducts whatever was last recorded. Each call charges again, so it must run once per match.
    /// </summary>
    public void CutCompetitionCost()
    {
        SaveDataManager.Instance.CutMoney(_competitionCostMoney);
        SaveDataManager.Instance.CutEnery(_competitionCostEnergy);
    }
    #endregion

    #region VipLogic
    /// <summary>
    /// Clears the flag for this session and saves today's date; only Init sets the flag back to
    /// true.
    /// </summary>
    public void DoneShowDayVip()
    {
        _isNeedShowDayVip = false;
        SaveDataManager.Instance.RefreshDayShowVipRecordTime();
    }

    public void DoneShowFirstCompetitionVip()
    {
        _isNeedShowFirstCompetitionVip = false;
    }

    public void PaddingShowFirstCompetitionVip()
    {
        _isNeedShowFirstCompetitionVip = true;
    }

    public void PaddingShowDefeatVip()
    {
        _isNeedShowDefeatVip = true;
    }

    public void DoneShowDefeatVip()
    {
        _isNeedShowDefeatVip = false;
    }
    #endregion

    #region SuperPackage
    public void SetWinSuperPackagePopUp()
    {
        _isNeedShowSuperPackageWhenWin = true;
    }

    public void DoneSuperPackageWinPopUp()
    {
        _isNeedShowSuperPackageWhenWin = false;
    }

    public void SetWinInterstitial()
    {
        _isNeedShowInterstitialWhenWin = true;
    }

    public void DoneWinInterstitial()
    {
        _isNeedShowInterstitialWhenWin = false;
    }
    #endregion

    #region DayAwardLogic
    /// <summary>
    /// Grants 300 money, shows the tip, clears the flag and saves today's date, so Init offers no
    /// daily award until the date changes. The method itself does not check HaveDayAward.
    /// </summary>
    public void DoneDayAward()
    {
        SaveDataManager.Instance.AddMoney(GameConfig.DAY_AWARD_MONEY);
        BaseDialog<TipsDialog>.Instance.ShowDayAwardTips(GameConfig.DAY_AWARD_MONEY, null);
        _haveDayAward = false;

        SaveDataManager.Instance.RefreshDayAwardRecordTime();
    }
    #endregion

    #region ShowSuperPackageOrEvaluationWhenWin Logic
    /// <summary>
    /// A defeat ends the win streak. Every second defeat in a row sets the defeat VIP flag and
    /// restarts the count, so defeats 2, 4 and 6 each trigger it.
    /// </summary>
    public void AddDefeatNum()
    {
        ResetVictoryNum();

        _defeatNum++;
        if (_defeatNum >= GameConfig.DEFEAT_SHOW_VIP_CHECEK_NUM)
        {
            PaddingShowDefeatVip();
            ResetDefeatNum();
        }
    }

    public int GetDefeatNum()
    {
        return _defeatNum;
    }

    public void ResetDefeatNum()
    {
        _defeatNum = 0;
    }

    /// <summary>
    /// _winNum counts wins since launch and is reset only by Init. The package flag is set on wins
    /// 3, 6, 9, 15 and 20 of a session and never after that.
    /// </summary>
    public void SetSuperPackagePopUpCondition()
    {
        _winNum++;
        switch (_winNum)
        {
            case 3:
            case 6:
            case 9:
            case 15:
            case 20:
                SetWinSuperPackagePopUp();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Once the rating reward has been claimed, this method flags nothing. Otherwise it flags the
    /// popup only when the lifetime win total equals one of the listed values exactly, so a missed
    /// check at that total skips that threshold.
    /// </summary>
    public void EvaluationPopUp()
    {
        bool haveGetEvaluationAward = PlayerPrefs.GetInt(PlayerPrefsName.HaveGetEvaluationAward, 0) == 1;
        if (haveGetEvaluationAward)
            return;

        switch (SaveDataManager.Instance.TotalWinCount)
        {
            case 5:
            case 9:
            case 15:
            case 20:
            case 25:
            case 30:
                _isNeedShowEvaluationDialog = true;
                break;
            default:
                break;
        }
    }

    public void HaveEvaluated()
    {
        _haveEvaluated = true;
    }
    #endregion

    #region GetAwardThroughAdLogic
    /// <summary>
    /// The entry is open by default. On the same saved day it closes after three uses. On a new day
    /// the saved counter is reset first, so the entry reopens.
    /// </summary>
    public void CheckVideoAdAwardBoubleState()
    {
        _haveVideoAdAwardDouble = true;
        if (SaveDataManager.Instance.IsSameDayRewardDouble)
        {
            if (SaveDataManager.Instance.RewardDoubleTime >= GameConfig.MAX_REWARD_DOUBLE_TIME_PER_DAY)
            {
                _haveVideoAdAwardDouble = false;
            }
        }
        else
        {
            SaveDataManager.Instance.ResetRewardDoubleTime();
        }
    }

    /// <summary>
    /// Each ad reward is offered at most once per saved day: its flag stays true unless the saved
    /// record date is today.
    /// </summary>
    private void CheckVideoAdAwardState()
    {
        _haveVideoAdAwardMoney = true;
        _haveVideoAdAwardEnergy = true;

        if (SaveDataManager.Instance.IsSameDayVideoAdAwardMoney)
        {
            _haveVideoAdAwardMoney = false;
        }

        if (SaveDataManager.Instance.IsSameDayVideoAdAwardEnergy)
        {
            _haveVideoAdAwardEnergy = false;
        }
    }

    /// <summary>
    /// Grants 800 money and shows the tip, then marks the reward used and saves the date.
    /// HaveVideoAdAwardMoney is not checked here.
    /// </summary>
    public void GetVideoAwardMoney()
    {
        SaveDataManager.Instance.AddMoney(800);
        BaseDialog<TipsDialog>.Instance.ShowGetItemTips(UtilsTools.MoneyIconPath, UtilsTools.ItemMoneyName, 800);
        DoneGetVideoAdAwardMoney();
    }

    /// <summary>
    /// Grants 3 energy in the same way; HaveVideoAdAwardEnergy is not checked here.
    /// </summary>
    public void GetVideoAwardEnergy()
    {
        SaveDataManager.Instance.AddEnergy(3);
        BaseDialog<TipsDialog>.Instance.ShowGetItemTips(UtilsTools.EnergyIconPath, UtilsTools.ItemEnergyName, 3);
        DoneGetVideoAdAwardEnergy();
    }

    private void DoneGetVideoAdAwardMoney()
    {
        _haveVideoAdAwardMoney = false;
        SaveDataManager.Instance.RefreshVideoAdAwardMoneyRecordTime();
    }

    private void DoneGetVideoAdAwardEnergy()
    {
        _haveVideoAdAwardEnergy = false;
        SaveDataManager.Instance.RefreshVideoAdAwardEnergyRecordTime();
    }
    #endregion

    #region EvaluationForward
    public void CheckFirstPopUpEvaluationDialog()
    {
        EvaluationPopUp();
    }

    /// <summary>
    /// 增加连续胜利次数
    /// </summary>
    public void AddVictoryNum()
    {
        // A win always ends the defeat streak, even before the first rating popup.
        ResetDefeatNum();

        if (!PlayerPrefsTools.HaveShowFirstEvaluationPopUp)
            return;

        // Every third win in a row flags the rating popup and restarts the count; a defeat
        // restarts it as well.
        _consecutiveVictoryNum++;
        if (_consecutiveVictoryNum >= GameConfig.CONSECUTIVE_VICTORY_SHOW_EVALUTION_COFF)
        {
            PaddingShowEvaluation();
            ResetVictoryNum();
        }
    }

    public void ResetVictoryNum()
    {
        _consecutiveVictoryNum = 0;
    }

    public void PaddingShowEvaluation()
    {
        _isNeedShowEvaluationDialog = true;
    }

    public void DoneShowEvaluation()
    {
        _isNeedShowEvaluationDialog = false;
    }

    /// <summary>
    /// Only ever set to true; it lasts until Init clears it on the next launch.
    /// </summary>
    public void DoneCloseFiveStarWind()
    {
        _closedFiveStarWind = true;
    }
    #endregion
}
