/*
 * Holds the PlayerPrefs key names that PlayerPrefsTools and PlayerDataManager use, so both read
 * and write the same entries.
 */
using UnityEngine;

/// <summary>
/// Each flag is saved as an int, 1 or 0. LastRecoveryEnergyTime holds a long timestamp saved as a
/// string.
/// </summary>
public class PlayerPrefsName
{
    //音效开关，1isOn,  0isClose
    public const string SoundSwitch = "SoundSwitch";
    //音乐开关，1isOn,   0isClose
    public const string MusicSwitch = "MusicSwitch";
    //老玩家标记，1是第一次进入游戏，0已进入过游戏
    public const string IsFirstIn = "IsFirstIn";
    //是否已经进行过新手引导，ture/false
    public const string IsCompleteGuide = "IsCompleteGuide";
    //上次恢复体力的时间记录
    public const string LastRecoveryEnergyTime = "LastRecoveryEnergyTime";
    //第一次开启竞技
    public const string OpenedFirstCompetition = "OpenedFirstCompetition";
    //是否已领取过评价奖励（500金币 + 10体力）
    public const string HaveGetEvaluationAward = "HaveGetEvaluationAward";
    //是否已经显示第一次评价弹窗
    public const string HaveShowFirstEvaluationPopUp = "HaveShowFirstEvaluationPopUp";
}
