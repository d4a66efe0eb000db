/*
 * Holds the whole save as public fields that LitJson maps one to one. It covers the club, the
 * current enemy, purchase and ad flags, dates split into separate int fields, and arrays of
 * per-item records. In a new instance the ints are 0, the bools are false, and the strings and
 * arrays are null until they are set.
 */
using System;

/// <summary>
/// 存档数据（LitJson读写，公开字段）
/// </summary>
[Serializable]
public class JsonSaveData
{
    public bool IsCreateClub;
    public string ClubName;
    public string ClubLogoIconPath;
    public string ClubColorPath;
    public int ClubLv;
    public int ClubExp;
    public int MaxClubLv;
    public int ClubScore;
    public int HighestRankScore;
    public int CurBoxerId;

    //当前敌人信息
    public string EnemyName;
    public int CurEnemyBoxerId;
    public int EnemyGloveId;
    public int EnemyShortId;
    public int EnemyClubId;
    public int EnemyAiConfigId;
    public int EnemyVit;
    public int EnemyStr;
    public int EnemySta;
    public int EnemySpe;

    public bool IsVip;
    public bool HasSuperPackageOrNoAdv;
    public bool ShowOnePopUpDialog;
    public bool ShowInterstitialOneTimePerDay;
    public int RewardDoubleTime;

    //每日记录日期
    public int DayVipShowRecordYear;
    public int DayVipShowRecordMonth;
    public int DayVipShowRecordDay;
    public int DayAwardRecordYear;
    public int DayAwardRecordMonth;
    public int DayAwardRecordDay;
    public int VideoAdAwardMoneyRecordYear;
    public int VideoAdAwardMoneyRecordMonth;
    public int VideoAdAwardMoneyRecordDay;
    public int VideoAdAwardEnergyRecordYear;
    public int VideoAdAwardEnergyRecordMonth;
    public int VideoAdAwardEnergyRecordDay;
    public int RewardDoubleRecordYear;
    public int RewardDoubleRecordMonth;
    public int RewardDoubleRecordDay;
    public int CloseClubInfoRecordYear;
    public int CloseClubInfoRecordMonth;
    public int CloseClubInfoRecordDay;

    /// <summary>
    /// Each array holds JsonBoxerInfo-style records, and each record carries its own id field.
    /// </summary>
    public JsonBoxerInfo[] BoxerInfo;
    public JsonGloveInfo[] GlovesInfo;
    public JsonShortInfo[] ShortsInfo;
    public JsonEnemyClubInfo[] EnemyClubInfo;
    public JsonRankScoreAwardInfo[] RankScoreAwardInfos;
    public JsonItemInfo[] ItemInfos;
}
