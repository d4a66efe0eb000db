/*
 * Holds the game's single JSON save record and is the route by which other code reads and changes
 * it: money and energy, club level, experience and rank score, owned and unlocked boxers, gloves
 * and shorts, the current opponent, and several per-day date stamps. Instance builds a persistent
 * GameObject carrying this component on first use, and Init then wires the internal event handlers
 * and either loads the save file or builds a fresh record from the ContentManager tables. Most
 * mutators change _jsonSaveData and then call Save, which passes the whole record to
 * JsonManager.SaveToJson. Raising the club-level event re-checks unlock rules against the new
 * level, and raising the highest-rank event marks rank awards that have become claimable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Object = System.Object;
using UnityEngine;

/// <summary>
/// description：存档数据管理者
/// function：读取存档信息，刷新存档信息；
/// </summary>
public class SaveDataManager : MonoBehaviour
{
    #region 全局Api
    /// <summary>
    /// Shared parameterless signature for all five events below; Init adds handlers only to the
    /// club-level and highest-rank events, and everything else is left for outside subscribers.
    /// </summary>
    public delegate void EventHandle();
    public event EventHandle OnRefreshHighestRankEvent;                        //刷新俱乐部最高排位分事件
    public event EventHandle OnCulbLvChangeEvent;                              //俱乐部等级改变事件
    public event EventHandle OnEneryRefreshEvent;                              //体力刷新事件
    public event EventHandle OnMoneyRefreshEvent;                              //钱刷新事件
    public event EventHandle OnVipActivateEvent;                               //Vip激活事件
    /// <summary>
    /// 存档地址
    /// </summary>
    public static string PATH_SAVE = Application.persistentDataPath + "/Save.Json";
    /// <summary>
    /// The live save record, set by Read or FirstCreateSaveData during Init. Every property and
    /// method except Save and RandomNewEnemy reads it without a null check, so nothing may touch
    /// them before Init has run.
    /// </summary>
    private JsonSaveData _jsonSaveData;

    private static SaveDataManager _instance;
    private static readonly object _lock = new object();
    /// <summary>
    /// Lazily creates the manager with a double-checked lock: the outer null test skips locking
    /// once the instance exists, and the inner test stops two threads that both passed the outer
    /// test from creating two objects. DontDestroyOnLoad keeps the GameObject, and so the loaded
    /// save, alive across scene changes. Init runs right after AddComponent, so the first caller
    /// always gets a populated record.
    /// </summary>
    public static SaveDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        var singleton = new GameObject("(Singleton)SaveDataManager");
                        DontDestroyOnLoad(singleton);
                        _instance = singleton.AddComponent<SaveDataManager>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }
    public JsonSaveData Data
    {
        get {
            return _jsonSaveData;
        }
    }
    public bool IsCreatedClub
    {
        get
        {
            return _jsonSaveData.IsCreateClub;
        }
    }
    public string CurClubName
    {
        get
        {
            return _jsonSaveData.ClubName;
        }
    }
    public string CurClubLogoIconPath
    {
        get
        {
            return _jsonSaveData.ClubLogoIconPath;
        }
    }
    public string CurClubColorPath
    {
        get
        {
            return _jsonSaveData.ClubColorPath;
        }
    }
    public int CurClubLv
    {
        get
        {
            return _jsonSaveData.ClubLv;
        }
        set
        {
            _jsonSaveData.ClubLv = value;
        }
    }
    public int CurClubExp
    {
        get
        {
            return _jsonSaveData.ClubExp;
        }
        set
        {
            _jsonSaveData.ClubExp = value;
        }
    }
    public int CurClubScore
    {
        get
        {
            return _jsonSaveData.ClubScore;
        }
        set
        {
            _jsonSaveData.ClubScore = value;
        }
    }
    public int MaxClubLv
    {
        get
        {
            return _jsonSaveData.MaxClubLv;
        }
    }
    /// <summary>
    /// Plain equality with the stored maximum; FirstCreateSaveData sets MaxClubLv to the highest
    /// Level in the club experience table, so this holds only once ClubLv has reached exactly that
    /// value.
    /// </summary>
    public bool IsMaxClubLv
    {
        get
        {
            return _jsonSaveData.MaxClubLv == _jsonSaveData.ClubLv;
        }
    }
    /// <summary>
    /// Looks up the experience needed to leave the current level in the club experience table;
    /// throws through FindClubExpContent when ClubLv has no row there.
    /// </summary>
    public int CurUpClubExp
    {
        get
        {
            return GetClubUpLvExp(_jsonSaveData.ClubLv);
        }
    }
    public int CurBoxerId { get { return _jsonSaveData.CurBoxerId; } }
    /// <summary>
    /// Both name properties go through CurBoxerInfo, so they throw if CurBoxerId does not match any
    /// boxer record in the save.
    /// </summary>
    public string CurBoxerName { get { return CurBoxerInfo.Name; } }
    public string CurBoxerCnName { get { return CurBoxerInfo.CnName; } }
    public string CurEnemyName { get { return _jsonSaveData.EnemyName; } }
    public int CurEnemyBoxerId { get { return _jsonSaveData.CurEnemyBoxerId; } }
    public int CurEnemyGloveId { get { return _jsonSaveData.EnemyGloveId; } }
    public int CurEnemyShortId { get { return _jsonSaveData.EnemyShortId; } }
    /// <summary>
    /// Resolves the stored EnemyClubId to the matching entry in the save's enemy club array on each
    /// read, so changes made through the returned object land in the saved array itself.
    /// </summary>
    public JsonEnemyClubInfo CurEnemyClubInfo { get { return FindJsonEnemyClubInfo(_jsonSaveData.EnemyClubId); } }
    public int CurEnemyAiConfigId { get { return _jsonSaveData.EnemyAiConfigId; } }
    public int EnemyVit { get { return _jsonSaveData.EnemyVit; } }
    public int EnemyStr { get { return _jsonSaveData.EnemyStr; } }
    public int EnemySta { get { return _jsonSaveData.EnemySta; } }
    public int EnemySpe { get { return _jsonSaveData.EnemySpe; } }
    /// <summary>
    /// Money and Energy are stored as item counts under item ids 1001 and 1002; each read is a
    /// linear search through ItemInfos and throws if that item record is missing.
    /// </summary>
    public int Money { get { return FindJsonItemInfo(1001).Count; } }
    public int Energy { get { return FindJsonItemInfo(1002).Count; } }
    public JsonBoxerInfo CurBoxerInfo { get { return FindJsonBoxerInfo(CurBoxerId); } }
    public JsonBoxerInfo[] BoxersInfo { get { return _jsonSaveData.BoxerInfo; } }
    public JsonGloveInfo[] GloveInfos { get { return _jsonSaveData.GlovesInfo; } }
    public JsonShortInfo[] ShortInfos { get { return _jsonSaveData.ShortsInfo; } }
    public JsonEnemyClubInfo[] EnemyClubInfos { get { return _jsonSaveData.EnemyClubInfo; } }
    /// <summary>
    /// Adds up WinCount over every boxer record, whether owned or not; an empty array gives 0.
    /// GetClubWinAndTotalCount computes this together with the total-match sum in a single loop.
    /// </summary>
    public int TotalWinCount
    {
        get
        {
            int result = 0;
            for (int i = 0; i < BoxersInfo.Length; i++)
            {
                result += BoxersInfo[i].WinCount;
            }
            return result;
        }
    }
    public int TotalCompetitionCount
    {
        get
        {
            int result = 0;
            for (int i = 0; i < BoxersInfo.Length; i++)
            {
                result += BoxersInfo[i].TotalCount;
            }
            return result;
        }
    }
    /// <summary>
    /// Copies the boxer array into a new list before sorting so the saved array keeps its order,
    /// then returns the first element under the WinRateCompare ordering. With no boxers it throws
    /// rather than returning null.
    /// </summary>
    public JsonBoxerInfo StarBoxerInfo
    {
        get
        {
            List<JsonBoxerInfo> rateList = new List<JsonBoxerInfo>();
            rateList.AddRange(_jsonSaveData.BoxerInfo);
            rateList.Sort(new JsonBoxerInfo.WinRateCompare());
            if (rateList.Count > 0)
            {
                return rateList[0];
            }
            else
            {
                throw new System.Exception("拳手为空！");
            }
        }
    }
    public JsonSaveData JsonSaveData
    {
        get
        {
            return _jsonSaveData;
        }
    }
    public int HighestRankScore
    {
        get
        {
            return _jsonSaveData.HighestRankScore;
        }
    }
    public JsonRankScoreAwardInfo[] RankScoreAwardInfos
    {
        get
        {
            return _jsonSaveData.RankScoreAwardInfos;
        }
    }

    /// <summary>
    /// Uses &gt;=, so a count already above GameConfig.MAX_ENERGY also reports full; RecoveryEnergy
    /// applies the same test before adding anything.
    /// </summary>
    public bool IsFullEnergy
    {
        get
        {
            if (Energy >= GameConfig.MAX_ENERGY)
            {
                return true;
            }
            return false;
        }
    }
    public bool IsVip
    {
        get { return _jsonSaveData.IsVip; }
    }
    public bool HasSuperPackageOrNoAdv
    {
        get { return _jsonSaveData.HasSuperPackageOrNoAdv; }
    }
    /// <summary>
    /// Only changes the in-memory counter; nothing is written to disk until some later call reaches
    /// Save.
    /// </summary>
    public void AddRewardDoubleTime()
    {
        _jsonSaveData.RewardDoubleTime += 1;
    }
    public void ResetRewardDoubleTime()
    {
        _jsonSaveData.RewardDoubleTime = 0;
    }
    public int RewardDoubleTime {
        get {
            return _jsonSaveData.RewardDoubleTime;
        }
    }
    /// <summary>
    /// The six date properties rebuild a DateTime from three separate stored ints. new DateTime
    /// throws if the stored year, month and day do not form a valid date.
    /// </summary>
    public DateTime LastDayVipShowRecordDate
    {
        get
        {
            return new DateTime(_jsonSaveData.DayVipShowRecordYear, _jsonSaveData.DayVipShowRecordMonth, _jsonSaveData.DayVipShowRecordDay);
        }
    }
    public DateTime LastDayAwardRecordDate
    {
        get
        {
            return new DateTime(_jsonSaveData.DayAwardRecordYear, _jsonSaveData.DayAwardRecordMonth, _jsonSaveData.DayAwardRecordDay);
        }
    }
    public DateTime LastVideoAdAwardMoneyRecordDate
    {
        get
        {
            return new DateTime(_jsonSaveData.VideoAdAwardMoneyRecordYear, _jsonSaveData.VideoAdAwardMoneyRecordMonth, _jsonSaveData.VideoAdAwardMoneyRecordDay);
        }
    }
    public DateTime LastVideoAdAwardEnergyRecordDate
    {
        get
        {
            return new DateTime(_jsonSaveData.VideoAdAwardEnergyRecordYear, _jsonSaveData.VideoAdAwardEnergyRecordMonth, _jsonSaveData.VideoAdAwardEnergyRecordDay);
        }
    }
    public DateTime LastRewardDoubleDate
    {
        get
        {
            return new DateTime(_jsonSaveData.RewardDoubleRecordYear, _jsonSaveData.RewardDoubleRecordMonth, _jsonSaveData.RewardDoubleRecordDay);
        }
    }
    public DateTime LastShowIntCloseClub
    {
        get
        {
            return new DateTime(_jsonSaveData.CloseClubInfoRecordYear, _jsonSaveData.CloseClubInfoRecordMonth, _jsonSaveData.CloseClubInfoRecordDay);
        }
    }
    /// <summary>
    /// Compares the stored year, month and day with the local DateTime.Now one field at a time. The
    /// stamps that FirstCreateSaveData and CreateClub set to DateTime.MinValue (year 1, month 1,
    /// day 1) never match today, so the first check after a new save or club returns false; the VIP
    /// and daily-award stamps are set to today, so these checks return true on that first day.
    /// </summary>
    public bool IsSameDayVipShowDay
    {
        get
        {
            var day = LastDayVipShowRecordDate;
            if (day.Year == DateTime.Now.Year)
            {
                if (LastDayVipShowRecordDate.Month == DateTime.Now.Month)
                {
                    if (LastDayVipShowRecordDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    public bool IsSameDayAwardDay
    {
        get
        {
            var day = LastDayAwardRecordDate;
            if (day.Year == DateTime.Now.Year)
            {
                if (LastDayAwardRecordDate.Month == DateTime.Now.Month)
                {
                    if (LastDayAwardRecordDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    public bool IsSameDayVideoAdAwardMoney
    {
        get
        {
            var day = LastVideoAdAwardMoneyRecordDate;
            if (day.Year == DateTime.Now.Year)
            {
                if (LastVideoAdAwardMoneyRecordDate.Month == DateTime.Now.Month)
                {
                    if (LastVideoAdAwardMoneyRecordDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    public bool IsSameDayVideoAdAwardEnergy
    {
        get
        {
            var day = LastVideoAdAwardEnergyRecordDate;
            if (day.Year == DateTime.Now.Year)
            {
                if (LastVideoAdAwardEnergyRecordDate.Month == DateTime.Now.Month)
                {
                    if (LastVideoAdAwardEnergyRecordDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    public bool IsSameDayRewardDouble
    {
        get
        {
            var day = LastRewardDoubleDate;
            if (day.Year == DateTime.Now.Year)
            {
                if (LastRewardDoubleDate.Month == DateTime.Now.Month)
                {
                    if (LastRewardDoubleDate.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Same three-field comparison as the other same-day checks, here for the date written by
    /// RefreshCloseClubShowInt.
    /// </summary>
    public bool IsSameDayCloseClubInfo {
        get
        {
            var day = LastShowIntCloseClub;
            if (day.Year == DateTime.Now.Year)
            {
                if (LastShowIntCloseClub.Month == DateTime.Now.Month)
                {
                    if (LastShowIntCloseClub.Day == DateTime.Now.Day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// 初始化（订阅事件，读取存档）
    /// </summary>
    private void Init()
    {
        SubscribeEvents();
        if (File.Exists(PATH_SAVE))
        {
            Read();
        }
        else
        {
            FirstCreateSaveData();
        }
    }
    /// <summary>
    /// 订阅事件
    /// </summary>
    private void SubscribeEvents()
    {
        OnRefreshHighestRankEvent += RefreshRankScoreAwardState;
        OnCulbLvChangeEvent += RefreshAllBoxerUnlockState;
        OnCulbLvChangeEvent += RefreshAllGloveUnlockState;
        OnCulbLvChangeEvent += RefreshAllShortUnlockState;
    }
    /// <summary>
    /// The null test avoids invoking an event with no handlers; once Init has run,
    /// RefreshRankScoreAwardState is always attached here.
    /// </summary>
    public void InvokeOnRefreshHighestRankEvent()
    {
        if (OnRefreshHighestRankEvent != null)
        {
            OnRefreshHighestRankEvent();
        }
    }
    /// <summary>
    /// Once Init has run, this calls the boxer, glove and short unlock refreshes in the order they
    /// were subscribed, and each of them saves.
    /// </summary>
    public void InvokeOnCulbLvChangeEvent()
    {
        if (OnCulbLvChangeEvent != null)
        {
            OnCulbLvChangeEvent();
        }
    }
    /// <summary>
    /// 第一次创建存档
    /// </summary>
    private void FirstCreateSaveData()
    {
        _jsonSaveData = new JsonSaveData();

        _jsonSaveData.IsCreateClub = false;
        _jsonSaveData.ClubName = string.Empty;
        _jsonSaveData.ClubColorPath = string.Empty;
        _jsonSaveData.ClubLogoIconPath = string.Empty;
        _jsonSaveData.ClubLv = 1;
        _jsonSaveData.ClubExp = 0;
        // Starts at 0 so that the loop below ends with the largest Level in the experience table;
        // an empty table leaves the cap at 0.
        _jsonSaveData.MaxClubLv = 0;
        _jsonSaveData.ClubScore = ClubConfig.INITIAL_CLUB_SCORE;
        _jsonSaveData.HighestRankScore = _jsonSaveData.ClubScore;
        _jsonSaveData.CurBoxerId = GameConfig.DEFAULT_BOXER;
        _jsonSaveData.CurEnemyBoxerId = 1001;
        _jsonSaveData.IsVip = false;
        _jsonSaveData.HasSuperPackageOrNoAdv = false;
        _jsonSaveData.ShowOnePopUpDialog = false; //default false,not show.when create Save,default false.

        _jsonSaveData.ShowInterstitialOneTimePerDay = false;

        _jsonSaveData.DayVipShowRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayVipShowRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayVipShowRecordDay = DateTime.Now.Day;
        _jsonSaveData.DayAwardRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayAwardRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayAwardRecordDay = DateTime.Now.Day;
        _jsonSaveData.VideoAdAwardMoneyRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.VideoAdAwardMoneyRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.VideoAdAwardMoneyRecordDay = DateTime.MinValue.Day;
        _jsonSaveData.VideoAdAwardEnergyRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.VideoAdAwardEnergyRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.VideoAdAwardEnergyRecordDay = DateTime.MinValue.Day;
        _jsonSaveData.RewardDoubleRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.RewardDoubleRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.RewardDoubleRecordDay = DateTime.MinValue.Day;
        _jsonSaveData.CloseClubInfoRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.CloseClubInfoRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.CloseClubInfoRecordDay = DateTime.MinValue.Day;

        ContentManager cm = ContentManager.Instance;
        List<BoxerContent> boxerContents = cm.DataToList<BoxerContent>(cm.DicBoxerContents);
        _jsonSaveData.BoxerInfo = new JsonBoxerInfo[boxerContents.Count];
        for (int i = 0; i < boxerContents.Count; i++)
        {
            _jsonSaveData.BoxerInfo[i] = new JsonBoxerInfo(boxerContents[i].Id, boxerContents[i].Name, boxerContents[i].CnName);
        }
        List<GloveContent> gloveContents = cm.DataToList<GloveContent>(cm.DicGlovesContents);
        _jsonSaveData.GlovesInfo = new JsonGloveInfo[gloveContents.Count];
        for (int i = 0; i < gloveContents.Count; i++)
        {
            _jsonSaveData.GlovesInfo[i] = new JsonGloveInfo(gloveContents[i].Id);
        }
        List<ShortContent> shortContents = cm.DataToList<ShortContent>(cm.DicShortsContents);
        _jsonSaveData.ShortsInfo = new JsonShortInfo[shortContents.Count];
        for (int i = 0; i < shortContents.Count; i++)
        {
            _jsonSaveData.ShortsInfo[i] = new JsonShortInfo(shortContents[i].Id);
        }

        List<ClubExpContent> clubExpContents = cm.DataToList<ClubExpContent>(cm.DicClubExpContents);
        for (int i = 0; i < clubExpContents.Count; i++)
        {
            if (clubExpContents[i].Level > _jsonSaveData.MaxClubLv)
            {
                _jsonSaveData.MaxClubLv = clubExpContents[i].Level;
            }
        }

        List<ClubContent> clubContents = cm.DataToList<ClubContent>(cm.DicClubContents);
        List<EnemyClubCreateContent> enemyClubCreateContents = cm.DataToList<EnemyClubCreateContent>(cm.DicEnemyClubCreateContents);
        List<JsonEnemyClubInfo> randomRankInfos = new List<JsonEnemyClubInfo>();
        // Each generator row adds ClubNum clubs. Unity's integer Random.Range leaves out the upper
        // bound, so a row with MinScore 1000 and MaxScore 1200 gives scores from 1000 to 1199, and
        // likewise MaxLv is never chosen.
        for (int i = 0; i < enemyClubCreateContents.Count; i++)
        {
            for (int j = 0; j < enemyClubCreateContents[i].ClubNum; j++)
            {
                int score = UnityEngine.Random.Range(enemyClubCreateContents[i].MinScore, enemyClubCreateContents[i].MaxScore);
                int clulLv = UnityEngine.Random.Range(enemyClubCreateContents[i].MinLv, enemyClubCreateContents[i].MaxLv);
                var info = new JsonEnemyClubInfo(clulLv, score);
                ShareMethodTools.RandInsertToList(randomRankInfos, info);
            }
        }
        // The i-th club row takes the level and score of the i-th generated entry. For example,
        // generator rows with ClubNum 3 and 2 give 5 entries; a club table with 6 rows then
        // reaches i = 5 and throws, and the save is never written.
        _jsonSaveData.EnemyClubInfo = new JsonEnemyClubInfo[clubContents.Count];
        for (int i = 0; i < clubContents.Count; i++)
        {
            _jsonSaveData.EnemyClubInfo[i] = new JsonEnemyClubInfo(clubContents[i].Id);
            if (randomRankInfos.Count > i)
            {
                _jsonSaveData.EnemyClubInfo[i].ClubLv = randomRankInfos[i].ClubLv;
                _jsonSaveData.EnemyClubInfo[i].Score = randomRankInfos[i].Score;
            }
            else
            {
                throw new Exception("敌人俱乐部生成表的配置数量小于俱乐部表的数量");
            }
        }

        List<RankScoreAwardContent> rankScoreAwardContents = cm.DataToList<RankScoreAwardContent>(cm.DicRankScoreAwardContents);
        _jsonSaveData.RankScoreAwardInfos = new JsonRankScoreAwardInfo[rankScoreAwardContents.Count];
        for (int i = 0; i < rankScoreAwardContents.Count; i++)
        {
            _jsonSaveData.RankScoreAwardInfos[i] = new JsonRankScoreAwardInfo(rankScoreAwardContents[i].Id);
        }
        List<ItemContent> itemContents = cm.DataToList<ItemContent>(cm.DicItemContents);
        _jsonSaveData.ItemInfos = new JsonItemInfo[itemContents.Count];
        for (int i = 0; i < itemContents.Count; i++)
        {
            _jsonSaveData.ItemInfos[i] = new JsonItemInfo(itemContents[i].Id);
        }
        AddPurchasingItem();
        Save();
    }
    /// <summary>
    /// 读取存档
    /// </summary>
    private void Read()
    {
        _jsonSaveData = JsonManager.ReadFromJson<JsonSaveData>(PATH_SAVE);
    }
    /// <summary>
    /// 存档
    /// </summary>
    public void Save()
    {
        if(_jsonSaveData != null)
        JsonManager.SaveToJson<JsonSaveData>(_jsonSaveData, PATH_SAVE);
    }
    private void AddPurchasingItem()
    {
    }

    /// <summary>
    /// 增加金币
    /// </summary>
    /// <param name="value"></param>
    public void AddMoney(int value)
    {
        Additem(1001, value);
    }
    /// <summary>
    /// 增加精力
    /// </summary>
    /// <param name="value"></param>
    public void AddEnergy(int value)
    {
        Additem(1002, value);
    }
    /// <summary>
    /// 减少金币
    /// </summary>
    /// <param name="value"></param>
    public void CutMoney(int value)
    {
        CutItem(1001, value);
    }
    /// <summary>
    /// 减少精力
    /// </summary>
    /// <param name="value"></param>
    public void CutEnery(int value)
    {
        CutItem(1002, value);
    }

    /// <summary>
    /// Changes the count of any item id, then raises the money event for 1001 or the energy event
    /// for 1002, and saves. Nothing limits the result, so a negative count simply adds a negative
    /// amount.
    /// </summary>
    public void Additem(int id, int count)
    {
        FindJsonItemInfo(id).Count += count;
        if (id == 1001)
        {
            if (OnMoneyRefreshEvent != null)
            {
                OnMoneyRefreshEvent();
            }
        }
        else if (id == 1002)
        {
            if (OnEneryRefreshEvent != null)
            {
                OnEneryRefreshEvent();
            }
        }
        Save();
    }

    /// <summary>
    /// Mirror of Additem: subtracts without a lower bound, raises the same two events for ids 1001
    /// and 1002, and saves.
    /// </summary>
    public void CutItem(int id, int count)
    {
        FindJsonItemInfo(id).Count -= count;
        if (id == 1001)
        {
            if (OnMoneyRefreshEvent != null)
            {
                OnMoneyRefreshEvent();
            }
        }
        else if (id == 1002)
        {
            if (OnEneryRefreshEvent != null)
            {
                OnEneryRefreshEvent();
            }
        }
        Save();
    }

    /// <summary>
    /// 激活VIP(举个例子)
    /// </summary>
    public void ActivateVip()
    {
        _jsonSaveData.IsVip = true;
        for (int i = 0; i < GameConfig.VIP_BOXER_ACTIVATE_ID.Length; i++)
        {
            OwnBoxer(GameConfig.VIP_BOXER_ACTIVATE_ID[i]);
        }
        if (OnVipActivateEvent != null)
        {
            OnVipActivateEvent();
        }
        BaseDialog<MainMenuDialog>.Instance.ShowVip();
    }
    /// <summary>
    /// 购买超级礼包时也执行
    /// </summary>
    public void BuySuperPackage()
    {
        NoAdv();
        Instance.AddEnergy(10);
        Instance.AddMoney(10000);
    }
    /// <summary>
    /// 永久去广告
    /// </summary>
    public void NoAdv()
    {
		// Sets the PlayerPrefs flag first and raises OnVipActivateEvent before
		// HasSuperPackageOrNoAdv is changed, so a handler that reads that property still sees its
		// old value.
		PlayerPrefs.SetInt("AdsIsFree", 1);
        if (OnVipActivateEvent != null)
        {
            OnVipActivateEvent();
        }
        _jsonSaveData.HasSuperPackageOrNoAdv = true;
        BaseDialog<SuperPackageOrAdvDialog>.Instance.PlayAnimOut();
        BaseDialog<MainMenuDialog>.Instance.HideNoAdvIcon();
    }
    /// <summary>
    /// 是否展示了AI对手信息对话框
    /// </summary>
    public bool ShowOnePopUpDialog
    {
        get { return _jsonSaveData.ShowOnePopUpDialog; }
        set { _jsonSaveData.ShowOnePopUpDialog = value; }
    }
    /// <summary>
    /// 是否展示过一次递增性插屏
    /// </summary>
    public void SetShowInterstitialOneTimePerDay()
    {
        _jsonSaveData.ShowInterstitialOneTimePerDay = true;
    }
    public bool GetShowInterstitialOneTimePerDay
    {
        get
        {
            return _jsonSaveData.ShowInterstitialOneTimePerDay;
        }
    }
    /// <summary>
    /// 恢复体力
    /// </summary>
    /// <param name="value"></param>
    public void RecoveryEnergy(int value)
    {
        if (Energy >= GameConfig.MAX_ENERGY)
        {
            return;
        }
        else
        {
            int num = value + Energy;
            if (num > GameConfig.MAX_ENERGY)
            {
                Additem(1002, GameConfig.MAX_ENERGY - Energy);
            }
            else
            {
                Additem(1002, value);
            }
        }
    }
    #endregion
    #region 查询
    /// <summary>
    /// 查询拳手存档信息
    /// </summary>
    /// <param name="boxerId"></param>
    /// <returns></returns>
    public JsonBoxerInfo FindJsonBoxerInfo(int boxerId)
    {
        for (int i = 0; i < _jsonSaveData.BoxerInfo.Length; i++)
        {
            if (_jsonSaveData.BoxerInfo[i].BoxerId == boxerId)
            {
                return _jsonSaveData.BoxerInfo[i];
            }
        }
        throw new Exception("存档没有找到拳手信息！Id:" + boxerId);
    }
    /// <summary>
    /// 查询拳套存档信息
    /// </summary>
    /// <returns></returns>
    public JsonGloveInfo FindJsonGloveInfo(int gloveId)
    {
        for (int i = 0; i < _jsonSaveData.GlovesInfo.Length; i++)
        {
            if (_jsonSaveData.GlovesInfo[i].GloveId == gloveId)
            {
                return _jsonSaveData.GlovesInfo[i];
            }
        }
        throw new Exception("存档没有找到拳套信息！Id:" + gloveId);
    }
    /// <summary>
    /// 查询短裤存档信息
    /// </summary>
    /// <returns></returns>
    public JsonShortInfo FindJsonShortInfo(int shortId)
    {
        for (int i = 0; i < _jsonSaveData.ShortsInfo.Length; i++)
        {
            if (_jsonSaveData.ShortsInfo[i].ShortId == shortId)
            {
                return _jsonSaveData.ShortsInfo[i];
            }
        }
        throw new Exception("存档没有找到短裤信息！Id:" + shortId);
    }
    /// <summary>
    /// 查询AI俱乐部存档信息
    /// </summary>
    /// <param name="enemyClubId"></param>
    /// <returns></returns>
    public JsonEnemyClubInfo FindJsonEnemyClubInfo(int enemyClubId)
    {
        for (int i = 0; i < _jsonSaveData.EnemyClubInfo.Length; i++)
        {
            if (_jsonSaveData.EnemyClubInfo[i].ClubId == enemyClubId)
            {
                return _jsonSaveData.EnemyClubInfo[i];
            }
        }
        throw new Exception("存档没有找到AI俱乐部信息！Id:" + enemyClubId);
    }
    /// <summary>
    /// 查询俱乐部等级对应的经验等级记录表
    /// </summary>
    /// <param name="clubLv"></param>
    /// <returns></returns>
    public ClubExpContent FindClubExpContent(int clubLv)
    {
        ContentManager cm = ContentManager.Instance;
        List<ClubExpContent> contents = cm.DataToList<ClubExpContent>(cm.DicClubExpContents);
        for (int i = 0; i < contents.Count; i++)
        {
            if (contents[i].Level == clubLv)
                return contents[i];
        }
        throw new Exception("查无等级为：" + clubLv + "的俱乐部经验数据ClubExpContent");
    }
    /// <summary>
    /// 获取该等级升级所需经验
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int GetClubUpLvExp(int lv)
    {
        return FindClubExpContent(lv).UpLvExp;
    }
    /// <summary>
    /// 获取俱乐部的俱乐部胜场，总场数
    /// </summary>
    /// <param name="winCount"></param>
    /// <param name="totalCount"></param>
    public void GetClubWinAndTotalCount(out int winCount, out int totalCount)
    {
        int _winCount = 0;
        int _totalCount = 0;
        for (int i = 0; i < _jsonSaveData.BoxerInfo.Length; ++i)
        {
            _winCount += _jsonSaveData.BoxerInfo[i].WinCount;
            _totalCount += _jsonSaveData.BoxerInfo[i].TotalCount;
        }
        winCount = _winCount;
        totalCount = _totalCount;
    }
    /// <summary>
    /// 查询物品存档信息
    /// </summary>
    /// <returns></returns>
    public JsonItemInfo FindJsonItemInfo(int ItemId)
    {
        for (int i = 0; i < _jsonSaveData.ItemInfos.Length; i++)
        {
            if (_jsonSaveData.ItemInfos[i].ItemId == ItemId)
            {
                return _jsonSaveData.ItemInfos[i];
            }
        }
        throw new Exception("存档没有找到物品信息！Id:" + ItemId);
    }
    /// <summary>
    /// 查询排位奖励信息
    /// </summary>
    /// <param name="rankAwardId"></param>
    /// <returns></returns>
    public JsonRankScoreAwardInfo FindJsonRankScoreAwardInfo(int rankAwardId)
    {
        for (int i = 0; i < _jsonSaveData.RankScoreAwardInfos.Length; i++)
        {
            if (_jsonSaveData.RankScoreAwardInfos[i].RankScoreAwardId == rankAwardId)
            {
                return _jsonSaveData.RankScoreAwardInfos[i];
            }
        }
        throw new Exception("存档没有找到排位奖励信息！Id:" + rankAwardId);
    }
    #endregion
    #region 拥有/购买/解锁/选择拳手，拳套，短裤

    /// <summary>
    /// The money check only guards the deduction, and OwnBoxer runs whether or not the deduction
    /// happened; BuyShort and BuyGlove follow the same steps.
    /// </summary>
    public void BuyBoxer(int boxerId, int costMoney)
    {
        if (Money >= costMoney)
        {
            CutMoney(costMoney);
        }
        OwnBoxer(boxerId);
    }
    public void BuyShort(int shortId, int costMoney)
    {
        if (Money >= costMoney)
        {
            CutMoney(costMoney);
        }
        OwnShort(shortId);
    }
    public void BuyGlove(int gloveId, int costMoney)
    {
        if (Money >= costMoney)
        {
            CutMoney(costMoney);
        }
        OwnGlove(gloveId);
    }
    /// <summary>
    /// 拥有拳手
    /// </summary>
    /// <param name="boxerId"></param>
    public void OwnBoxer(int boxerId)
    {
        FindJsonBoxerInfo(boxerId).IsOwn = true;
        Save();
    }
    /// <summary>
    /// 拥有拳套
    /// </summary>
    /// <param name="gloveId"></param>
    public void OwnGlove(int gloveId)
    {
        if (gloveId == 1002)//购买广告
        {
            if (FindJsonShortInfo(1002).IsOwn)//短裤已经拥有
            {
                PlayerPrefs.SetInt("Gift_Ads", -1);
				Adunion4Unity.Instance.HiddenVideoIcon ();
            }
            else//拳套已拥有，短裤未拥有
            {
				PlayerPrefs.SetInt("Gift_Ads", 3);
				if (Adunion4Unity.Instance.curIconName != string.Empty) {
					Adunion4Unity.Instance.ShowGetGiftIcon ();
				}
            }

        }
        FindJsonGloveInfo(gloveId).IsOwn = true;
        Save();
    }
    /// <summary>
    /// 拥有短裤
    /// </summary>
    /// <param name="shortId"></param>
    public void OwnShort(int shortId)
    {
        // GetInt falls back to 0 when the key is missing, so this branch runs only after
        // "Gift_Ads" has been set above 2, for example the 3 written by OwnGlove; it then sets the
        // key to -1.
        if (shortId == 1002 && PlayerPrefs.GetInt("Gift_Ads", 0) > 2)
        {
            PlayerPrefs.SetInt("Gift_Ads", -1);
			Adunion4Unity.Instance.HiddenVideoIcon ();
        }

        FindJsonShortInfo(shortId).IsOwn = true;
        Save();
    }
    /// <summary>
    /// 刷新全部拳手解锁状态
    /// </summary>
    public void RefreshAllBoxerUnlockState()
    {
        for (int i = 0; i < BoxersInfo.Length; i++)
        {
            if (BoxersInfo[i].IsOwn || BoxersInfo[i].IsUnlock)
            {
                continue;
            }
            // FindContent looks up the content row by the saved boxer id; a save record whose id
            // has no content row would leave boxContent without a usable row here.
            BoxerContent boxContent = ContentManager.Instance.FindContent<BoxerContent>(BoxersInfo[i].BoxerId, ContentManager.Instance.DicBoxerContents);
            switch (boxContent.UnlockCondition)
            {
                case UnlockCondition.UnLock:
                    BoxersInfo[i].IsUnlock = true;
                    break;
                case UnlockCondition.ClubLv:
                    BoxersInfo[i].IsUnlock = (CurClubLv >= boxContent.UnlockParam) ? true : false;
                    break;
                default:
                    break;
            }
        }
        Save();
    }
    /// <summary>
    /// 刷新全部拳套解锁状态
    /// </summary>
    public void RefreshAllGloveUnlockState()
    {
        for (int i = 0; i < GloveInfos.Length; i++)
        {
            if (GloveInfos[i].IsOwn || GloveInfos[i].IsUnlock)
            {
                continue;
            }
            GloveContent gloveContent = ContentManager.Instance.FindContent<GloveContent>(GloveInfos[i].GloveId, ContentManager.Instance.DicGlovesContents);
            switch (gloveContent.UnlockCondition)
            {
                case UnlockCondition.UnLock:
                    GloveInfos[i].IsUnlock = true;
                    break;
                case UnlockCondition.ClubLv:
                    GloveInfos[i].IsUnlock = (CurClubLv >= gloveContent.UnlockParam) ? true : false;
                    break;
                default:
                    break;
            }
        }
        Save();
    }
    /// <summary>
    /// 刷新全部短裤解锁状态
    /// </summary>
    public void RefreshAllShortUnlockState()
    {
        for (int i = 0; i < ShortInfos.Length; i++)
        {
            if (ShortInfos[i].IsOwn || ShortInfos[i].IsUnlock)
            {
                continue;
            }
            ShortContent shortContent = ContentManager.Instance.FindContent<ShortContent>(ShortInfos[i].ShortId, ContentManager.Instance.DicShortsContents);
            switch (shortContent.UnlockCondition)
            {
                case UnlockCondition.UnLock:
                    ShortInfos[i].IsUnlock = true;
                    break;
                case UnlockCondition.ClubLv:
                    ShortInfos[i].IsUnlock = (CurClubLv >= shortContent.UnlockParam) ? true : false;
                    break;
                default:
                    break;
            }
        }
        Save();
    }
    /// <summary>
    /// 解锁拳手
    /// </summary>
    /// <param name="boxerId"></param>
    public void UnlockBoxer(int boxerId)
    {
        FindJsonBoxerInfo(boxerId).IsUnlock = true;
        Save();
    }
    /// <summary>
    /// 解锁拳套
    /// </summary>
    /// <param name="gloveId"></param>
    public void UnlockGlove(int gloveId)
    {
        FindJsonGloveInfo(gloveId).IsUnlock = true;
        Save();
    }
    /// <summary>
    /// 解锁短裤
    /// </summary>
    /// <param name="shortId"></param>
    public void UnlockShort(int shortId)
    {
        FindJsonShortInfo(shortId).IsUnlock = true;
        Save();
    }
    /// <summary>
    /// 更换拳手
    /// </summary>
    /// <param name="boxerId"></param>
    public void SetCurBoxer(int boxerId)
    {
        _jsonSaveData.CurBoxerId = boxerId;
        Save();
    }
    /// <summary>
    /// 给拳手换拳套
    /// </summary>
    /// <param name="boxerId"></param>
    /// <param name="gloveId"></param>
    public void SetGlove(int boxerId, int gloveId)
    {
        FindJsonBoxerInfo(boxerId).GloveId = gloveId;
        Save();

    }
    /// <summary>
    /// 给当前拳手换拳套
    /// </summary>
    /// <param name="gloveId"></param>
    public void SetGloveForCurBoxer(int gloveId)
    {
        SetGlove(CurBoxerId, gloveId);
    }
    /// <summary>
    /// 给拳手换短裤
    /// </summary>
    /// <param name="boxerId"></param>
    /// <param name="shortId"></param>
    public void SetShort(int boxerId, int shortId)
    {
        FindJsonBoxerInfo(boxerId).ShortId = shortId;
        Save();
    }
    /// <summary>
    /// 给当前拳手换短裤
    /// </summary>
    /// <param name="shortId"></param>
    public void SetShortForCurBoxer(int shortId)
    {
        SetShort(CurBoxerId, shortId);
    }
    #endregion
    #region 刷新排位奖励状态
    /// <summary>
    /// 刷新俱乐部排位奖励领取状态
    /// </summary>
    public void RefreshRankScoreAwardState()
    {
        for (int i = 0; i < _jsonSaveData.RankScoreAwardInfos.Length; i++)
        {
            if(_jsonSaveData.RankScoreAwardInfos[i].HaveGet || _jsonSaveData.RankScoreAwardInfos[i].IsCanGet)
            {
                continue;
            }
            RankScoreAwardContent rankScoreAwardContent = ContentManager.Instance.FindContent<RankScoreAwardContent>(_jsonSaveData.RankScoreAwardInfos[i].RankScoreAwardId, 
                ContentManager.Instance.DicRankScoreAwardContents);
            if (HighestRankScore >= rankScoreAwardContent.RankScore)
            {
                _jsonSaveData.RankScoreAwardInfos[i].IsCanGet = true;
            }
        }
    }
    /// <summary>
    /// 领取俱乐部排位奖励
    /// </summary>
    /// <param name="rankAwardId"></param>
    public void GetRankScoreAward(int rankAwardId)
    {
        JsonRankScoreAwardInfo rankScoreAwardInfo = FindJsonRankScoreAwardInfo(rankAwardId);
        if (!rankScoreAwardInfo.IsCanGet || rankScoreAwardInfo.HaveGet)
            return;
        RankScoreAwardContent rankScoreAwardContent = ContentManager.Instance.FindContent<RankScoreAwardContent>(rankAwardId, 
                ContentManager.Instance.DicRankScoreAwardContents);

        for (int i = 0; i < rankScoreAwardContent.ListAwardId.Count; i++)
        {
            UtilsTools.GetAwrad(rankScoreAwardContent.ListAwardId[i]);
        }
        rankScoreAwardInfo.HaveGet = true;
        Save();
    }
    #endregion
    #region 更新存档
    /// <summary>
    /// 点击创建按钮时调用更新玩家存档
    /// </summary>
    /// <param name="clubName"></param>
    /// <param name="logoIcon"></param>
    /// <param name="colorIcon"></param>
    /// <param name="boxerId"></param>
    public void CreateClub(string clubName, string logoIcon, string colorIcon, int boxerId)
    {
        _jsonSaveData.ClubLv = 1;
        InvokeOnCulbLvChangeEvent();
        _jsonSaveData.ClubExp = 0;
        _jsonSaveData.ClubScore = ClubConfig.INITIAL_CLUB_SCORE;
        _jsonSaveData.ClubName = clubName;
        _jsonSaveData.ClubLogoIconPath = logoIcon;
        _jsonSaveData.ClubColorPath = colorIcon;
        AddMoney(GameConfig.DEFAULT_MONEY);
        AddEnergy(GameConfig.DEFAULT_ENERGY);
        OwnBoxer(boxerId);
        OwnGlove(GameConfig.DEFAULT_GLOVE);
        OwnShort(GameConfig.DEFAULT_SHORT);
        _jsonSaveData.CurBoxerId = boxerId;
        _jsonSaveData.IsCreateClub = true;
        // Raises the highest-rank event only when ClubScore, just reset to INITIAL_CLUB_SCORE, is
        // above the stored highest score.
        UpdateHighestRankScore();
        _jsonSaveData.IsVip = false;
        _jsonSaveData.HasSuperPackageOrNoAdv = false;
        _jsonSaveData.DayVipShowRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayVipShowRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayVipShowRecordDay = DateTime.Now.Day;
        _jsonSaveData.DayAwardRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayAwardRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayAwardRecordDay = DateTime.Now.Day;
        _jsonSaveData.VideoAdAwardMoneyRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.VideoAdAwardMoneyRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.VideoAdAwardMoneyRecordDay = DateTime.MinValue.Day;
        _jsonSaveData.VideoAdAwardEnergyRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.VideoAdAwardEnergyRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.VideoAdAwardEnergyRecordDay = DateTime.MinValue.Day;
        _jsonSaveData.RewardDoubleRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.RewardDoubleRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.RewardDoubleRecordDay = DateTime.MinValue.Day;
        _jsonSaveData.CloseClubInfoRecordYear = DateTime.MinValue.Year;
        _jsonSaveData.CloseClubInfoRecordMonth = DateTime.MinValue.Month;
        _jsonSaveData.CloseClubInfoRecordDay = DateTime.MinValue.Day;
        Save();


    }
    /// <summary>
    /// 更新最高排位分
    /// </summary>
    public void UpdateHighestRankScore()
    {
        if (_jsonSaveData.HighestRankScore < CurClubScore)
        {
            _jsonSaveData.HighestRankScore = CurClubScore;
            InvokeOnRefreshHighestRankEvent();
        }
    }
    #endregion
    #region 帮助方法
    /********************************************************/
    /*每次点击对决按钮时根据排位分数随机指定对手的信息，包括俱乐部信息，拳手信息，拳套入短裤信息，敌人属性等*/
    /********************************************************/
    /// <summary>
    /// 随机新的敌人信息
    /// </summary>
    /// <param name="useForGuide">是否是新手引导阶段用的敌人，有一些特殊的固定数值，用于方便新手引导</param>
    public void RandomNewEnemy(bool useForGuide = false)
    {
        if (_jsonSaveData != null)
        {
            /*敌方姓名*/
            ContentManager cm = ContentManager.Instance;
            List<EnemyNameContent> enemyNamesContent = cm.DataToList<EnemyNameContent>(cm.DicEnemyNameContents);
            if (enemyNamesContent.Count == 0)
            {
                throw new Exception("敌人名称表“EnemyName”中数据为空！");
            }
            int nameIndex = UnityEngine.Random.Range(0, enemyNamesContent.Count);
            _jsonSaveData.EnemyName = enemyNamesContent[nameIndex].Name;

            /*敌方拳手编号*/
            List<BoxerContent> boxerContents = cm.DataToList<BoxerContent>(cm.DicBoxerContents);
            if (boxerContents.Count == 0)
            {
                throw new Exception("拳手表“Boxer”中数据为空！");
            }
            int boxerIndex = UnityEngine.Random.Range(0, boxerContents.Count);
            _jsonSaveData.CurEnemyBoxerId = boxerContents[boxerIndex].Id;
            /*敌方拳套编号*/
            List<GloveContent> gloveContents = cm.DataToList<GloveContent>(cm.DicGlovesContents);
            if (gloveContents.Count == 0)
            {
                throw new Exception("拳套表“Glove”中数据为空！");
            }
            int gloveIndex = UnityEngine.Random.Range(0, gloveContents.Count);
            _jsonSaveData.EnemyGloveId = gloveContents[gloveIndex].Id;
            /*敌方短裤编号*/
            List<ShortContent> shortContents = cm.DataToList<ShortContent>(cm.DicShortsContents);
            if (shortContents.Count == 0)
            {
                throw new Exception("短裤表“Short”中数据为空！");
            }
            int shortIndex = UnityEngine.Random.Range(0, shortContents.Count);
            _jsonSaveData.EnemyShortId = shortContents[shortIndex].Id;
            /*
            从敌人俱乐部配置中随机一个俱乐部作为敌方战俱乐部信息
            */
            if (_jsonSaveData.EnemyClubInfo.Length<=0)
            {
                throw new Exception("敌人俱乐部列表为空！请检查电脑人的俱乐部是否未进行生成");
            }
            int clubIndex = UnityEngine.Random.Range(0, _jsonSaveData.EnemyClubInfo.Length);
            _jsonSaveData.EnemyClubId = _jsonSaveData.EnemyClubInfo[clubIndex].ClubId;

            //-----Enemy  AI Config
            if (useForGuide)
            {
                CreateGuideEnemyAI();
            }
            else
            {
                CreateNormalEnemyAI();
            }
            //---------寻找AI属性配置
            if (useForGuide)
            {
                CreateGuideEnemyProperty();
            }
            else
            {
                CreateNormalEnemyProperty();
            }

        }
    }

    /// <summary>
    /// 创建一个普通场的敌人AI
    /// </summary>
    private void CreateNormalEnemyAI()
    {
        ContentManager cm = ContentManager.Instance;
        List<EnemyAiContent> aiContent = cm.DataToList<EnemyAiContent>(cm.DicEnemyAiContents);
        for (int i = aiContent.Count - 1; i >= 0; i--)
        {
            if (aiContent[i].RankRangeMin > _jsonSaveData.ClubScore ||
                aiContent[i].RankRangeMax < _jsonSaveData.ClubScore)
            {
                aiContent.Remove(aiContent[i]);
            }
        }
        if (aiContent.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, aiContent.Count);
            _jsonSaveData.EnemyAiConfigId = aiContent[randomIndex].Id;
        }
        else
        {
            throw new Exception("排位分：" + CurClubScore + "无适用的敌人AI配置！！");
        }
    }
    /// <summary>
    /// 创建新手引导所需敌人AI
    /// </summary>
    private void CreateGuideEnemyAI()
    {
        EnemyAiContent aiContent = UtilsTools.FindEnemyAiContent(GameConfig.GUIDE_ENEMY_AI_ID);
        _jsonSaveData.EnemyAiConfigId = aiContent.Id;
    }
    /// <summary>
    /// 设定随机属性
    /// </summary>
    private void CreateNormalEnemyProperty()
    {
        ContentManager cm = ContentManager.Instance;
        List<EnemyPropertyContenet> contents = cm.DataToList<EnemyPropertyContenet>(cm.DicEnemyPropertyContenets);
        for (int i = contents.Count - 1; i >= 0; i--)
        {
            if (_jsonSaveData.ClubScore < contents[i].RankRangeMin ||
                _jsonSaveData.ClubScore > contents[i].RankRangeMax)
            {
                contents.Remove(contents[i]);
            }
        }
        if (contents.Count > 0)
        {
            int randomIndex = UnityEngine.Random.Range(0, contents.Count);
            RandomSetEnemyProperty(contents[randomIndex]);
        }
        else
        {
            throw new Exception("排位分：" + CurClubScore + "无适用的敌人属性配置！");
        }
    }
    /// <summary>
    /// 设定随机属性
    /// </summary>
    /// <param name="content"></param>
    private void RandomSetEnemyProperty(EnemyPropertyContenet content)
    {
        int vitRangeMin = content.VitRangeMin;
        int vitRangeMax = content.VitRangeMax;
        int strRangeMin = content.StrRanageMin;
        int strRangeMax = content.StrRangeMax;
        int staRangeMin = content.StaRangeMin;
        int staRangeMax = content.StaRangeMax;
        int speRangeMin = content.SpeRangeMin;
        int speRangeMax = content.SpeRangeMax;
        _jsonSaveData.EnemyVit = UnityEngine.Random.Range(vitRangeMin, vitRangeMax);
        _jsonSaveData.EnemyStr = UnityEngine.Random.Range(strRangeMin, strRangeMax);
        _jsonSaveData.EnemySta = UnityEngine.Random.Range(staRangeMin, staRangeMax);
        _jsonSaveData.EnemySpe = UnityEngine.Random.Range(speRangeMin, speRangeMax);
    }
    /// <summary>
    /// 创建新手引导所需敌人属性
    /// </summary>
    private void CreateGuideEnemyProperty()
    {
        EnemyPropertyContenet content = UtilsTools.FindEnemyPropertyContent(GameConfig.GUIDE_ENEMY_PROPERTY_ID);
        RandomSetEnemyProperty(content);
    }
    /// <summary>
    /// 结算俱乐部信息
    /// </summary>
    /// <param name="isWin">是否获胜</param>
    public void CompetitionSettleClubInfo(bool isWin)
    {
        int winnerExp; //胜方所得经验
        int loserExp;  //败方所得经验
        if (isWin)
        {
            ClubManager.Instance.CalculScore(ref _jsonSaveData.ClubScore, ref CurEnemyClubInfo.Score, out winnerExp, out loserExp);
            ClubManager.Instance.AddClubExp(ref _jsonSaveData.ClubExp, ref _jsonSaveData.ClubLv, winnerExp);
            ClubManager.Instance.AddClubExp(ref CurEnemyClubInfo.CurExp, ref CurEnemyClubInfo.ClubLv, loserExp);
            CurBoxerInfo.TotalCount += 1;
            CurBoxerInfo.WinCount += 1;
			// The defeat-count and super-package changes in PlayerDataManager happen only once
			// PlayerPrefsTools.OpenedFirstCompetition is true; the win interstitial setting below
			// is called on every win.
			if (PlayerPrefsTools.OpenedFirstCompetition) {
				PlayerDataManager.Instance.ResetDefeatNum ();
                PlayerDataManager.Instance.SetSuperPackagePopUpCondition();
			}
            PlayerDataManager.Instance.SetWinInterstitial();
        }
        else
        {   //我方输了
            ClubManager.Instance.CalculScore(ref CurEnemyClubInfo.Score, ref _jsonSaveData.ClubScore, out winnerExp, out loserExp);
            ClubManager.Instance.AddClubExp(ref CurEnemyClubInfo.CurExp, ref CurEnemyClubInfo.ClubLv, winnerExp);
            ClubManager.Instance.AddClubExp(ref _jsonSaveData.ClubExp, ref _jsonSaveData.ClubLv, loserExp);
            CurBoxerInfo.TotalCount += 1;
			if (PlayerPrefsTools.OpenedFirstCompetition) {
				PlayerDataManager.Instance.AddDefeatNum ();
			}
        }
        UpdateHighestRankScore();
        InvokeOnCulbLvChangeEvent();
        Save();
    }
    /// <summary>
    /// 模拟一次俱乐部对决
    /// </summary>
    public void SimulateClubBattle()
    {
        ClubManager.Instance.SimulateClubBattle(_jsonSaveData.EnemyClubInfo);
        Save();
    }
    /// <summary>
    /// 刷新每日展示Vip对话框时间
    /// </summary>
    public void RefreshDayShowVipRecordTime()
    {
        _jsonSaveData.DayVipShowRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayVipShowRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayVipShowRecordDay = DateTime.Now.Day;
        Save();
    }
    /// <summary>
    /// 刷新每日奖励时间
    /// </summary>
    public void RefreshDayAwardRecordTime()
    {
        _jsonSaveData.DayAwardRecordYear = DateTime.Now.Year;
        _jsonSaveData.DayAwardRecordMonth = DateTime.Now.Month;
        _jsonSaveData.DayAwardRecordDay = DateTime.Now.Day;
        Save();
    }
    /// <summary>
    /// 刷新视频广告奖励金币时间
    /// </summary>
    public void RefreshVideoAdAwardMoneyRecordTime()
    {
        _jsonSaveData.VideoAdAwardMoneyRecordYear = DateTime.Now.Year;
        _jsonSaveData.VideoAdAwardMoneyRecordMonth = DateTime.Now.Month;
        _jsonSaveData.VideoAdAwardMoneyRecordDay = DateTime.Now.Day;
        Save();
    }
    /// <summary>
    /// 刷新视频广告奖励体力时间
    /// </summary>
    public void RefreshVideoAdAwardEnergyRecordTime()
    {
        _jsonSaveData.VideoAdAwardEnergyRecordYear = DateTime.Now.Year;
        _jsonSaveData.VideoAdAwardEnergyRecordMonth = DateTime.Now.Month;
        _jsonSaveData.VideoAdAwardEnergyRecordDay = DateTime.Now.Day;
        Save();
    }
    /// <summary>
    /// 刷新奖励翻倍时间
    /// </summary>
    public void RefreshRewardDoubleRecordTime()
    {
        _jsonSaveData.RewardDoubleRecordYear = DateTime.Now.Year;
        _jsonSaveData.RewardDoubleRecordMonth = DateTime.Now.Month;
        _jsonSaveData.RewardDoubleRecordDay = DateTime.Now.Day;
        Save();
    }
    /// <summary>
    /// 刷新关闭俱乐部模拟战斗信息插屏时间
    /// </summary>
    public void RefreshCloseClubShowInt()
    {
        _jsonSaveData.CloseClubInfoRecordYear = DateTime.Now.Year;
        _jsonSaveData.CloseClubInfoRecordMonth = DateTime.Now.Month;
        _jsonSaveData.CloseClubInfoRecordDay = DateTime.Now.Day;
        Save();
    }
    public void UnlockAllItem()
    {
    }
    #endregion
}
