/*
 * Wraps PlayerPrefs for the game's settings and flags. Each bool is saved as an int, 1 or 0, under
 * a key from PlayerPrefsName, and the energy timestamp is saved as a string holding a long. Every
 * setter calls PlayerPrefs.Save at once, so a value survives an abrupt exit. The sound and music
 * setters also raise static events so listeners can react to a toggle. When a key is missing,
 * sound, music and first entry read as on, and the other flags read as off.
 */
using UnityEngine;

public class PlayerPrefsTools
{
    public delegate void OnChangeSoundSwitchEventHandle();
    /// <summary>
    /// These events are static, so subscribers stay registered across scenes until they remove
    /// themselves.
    /// </summary>
    public static event OnChangeSoundSwitchEventHandle ChangeSoundSwitchEvent;
    public delegate void OnChangeMusicSwitchEventHandle();
    public static event OnChangeMusicSwitchEventHandle ChangeMusicSwitchEvent;


    /// <summary>
    /// 音效开关状态
    /// </summary>
    /// <value>true值为开</value>
    public static bool SoundSwitchIsOn
    {
        get
        {
            // A missing key reads as 1, so sound is on after a fresh install. Any stored value
            // other than 1 counts as off.
            if (PlayerPrefs.GetInt(PlayerPrefsName.SoundSwitch, 1) == 1)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// 音乐开关状态
    /// </summary>
    /// <value>true值为开</value>
    public static bool MusicSwitchIsOn
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.MusicSwitch, 1) == 1)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// 设置音效开关
    /// </summary>
    /// <param name="isOn">If set to <c>true</c> is on.</param>
    public static void SetSoundSwitch(bool isOn)
    {
        if (isOn)
            PlayerPrefs.SetInt(PlayerPrefsName.SoundSwitch, 1);
        else
            PlayerPrefs.SetInt(PlayerPrefsName.SoundSwitch, 0);

        // Raised after SetInt, so a handler that reads SoundSwitchIsOn already sees the new state.
        if (ChangeSoundSwitchEvent != null)
            ChangeSoundSwitchEvent();

        PlayerPrefs.Save();
    }

    /// <summary>
    /// 设置音乐开关
    /// </summary>
    /// <param name="isOn">If set to <c>true</c> is on.</param>
    public static void SetMusicSwitch(bool isOn)
    {
        if (isOn)
            PlayerPrefs.SetInt(PlayerPrefsName.MusicSwitch, 1);
        else
            PlayerPrefs.SetInt(PlayerPrefsName.MusicSwitch, 0);

        if (ChangeMusicSwitchEvent != null)
            ChangeMusicSwitchEvent();

        PlayerPrefs.Save();
    }

    /// <summary>
    /// 是否是第一次进入游戏
    /// </summary>
    /// <value><c>true</c> if is first in; otherwise, <c>false</c>.</value>
    public static bool IsFirstIn
    {
        get
        {
            // Defaults to 1, so a fresh install counts as a first entry until SetIsFirstIn(false)
            // is saved.
            if (PlayerPrefs.GetInt(PlayerPrefsName.IsFirstIn, 1) == 1)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// 设置是否进入过游戏
    /// </summary>
    /// <param name="isFirstIn">If set to <c>true</c> is first in.</param>
    public static void SetIsFirstIn(bool isFirstIn)
    {
        if (isFirstIn)
            PlayerPrefs.SetInt(PlayerPrefsName.IsFirstIn, 1);
        else
            PlayerPrefs.SetInt(PlayerPrefsName.IsFirstIn, 0);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// 是否完成新手引导，如果完成则不用进行
    /// </summary>
    /// <value><c>true</c> if is complete guide; otherwise, <c>false</c>.</value>
    public static bool IsCompleteGuide
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.IsCompleteGuide, 0) == 1)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// 设置是否已经新手引导
    /// </summary>
    /// <param name="isComplete">If set to <c>true</c> is complete.</param>
    public static void SetIsCompleteGuide(bool isComplete)
    {
        if (isComplete)
            PlayerPrefs.SetInt(PlayerPrefsName.IsCompleteGuide, 1);
        else
            PlayerPrefs.SetInt(PlayerPrefsName.IsCompleteGuide, 0);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// 获取上次恢复体力的时间
    /// </summary>
    public static long LastRecoveryEnergyTimeStamp
    {
        get
        {
            // With no stored time, the default is now, so the first read starts the regeneration
            // clock without granting energy for past time. long.Parse throws if the stored string
            // is not a whole number.
            string timeString = PlayerPrefs.GetString(PlayerPrefsName.LastRecoveryEnergyTime, UtilsTools.GetTimeNowTimeStamp().ToString());
            long timeResult = long.Parse(timeString);

            return timeResult;
        }
    }

    /// <summary>
    /// 设置上次恢复体力的时间
    /// </summary>
    /// <param name="timeStamp">Time stamp.</param>
    public static void SetLastRecoveryEnergyTimeStamp(long timeStamp)
    {
        // PlayerPrefs has no 64-bit integer setter, so the long is stored as text, and the getter
        // parses it back.
        PlayerPrefs.SetString(PlayerPrefsName.LastRecoveryEnergyTime, timeStamp.ToString());

        PlayerPrefs.Save();
    }

    /// <summary>
    /// 是否第一次开启竞技
    /// </summary>
    public static bool OpenedFirstCompetition
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.OpenedFirstCompetition, 0) == 1)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Passing true stores 1, which OpenedFirstCompetition reads back as true.
    /// </summary>
    public static void SetOpenedFirstCompetition(bool isOpened)
    {
        if (isOpened)
            PlayerPrefs.SetInt(PlayerPrefsName.OpenedFirstCompetition, 1);
        else
            PlayerPrefs.SetInt(PlayerPrefsName.OpenedFirstCompetition, 0);

        PlayerPrefs.Save();
    }

    public static bool HaveGetEvaluationAward
    {
        get
        {
            // PlayerDataManager.EvaluationPopUp reads the same key directly, so both see one saved
            // flag.
            if (PlayerPrefs.GetInt(PlayerPrefsName.HaveGetEvaluationAward, 0) == 1)
                return true;
            else
                return false;
        }
    }

    public static void SetHaveGetEvaluationAward(bool haveGet)
    {
        if (haveGet)
            PlayerPrefs.SetInt(PlayerPrefsName.HaveGetEvaluationAward, 1);
        else
            PlayerPrefs.SetInt(PlayerPrefsName.HaveGetEvaluationAward, 0);

        PlayerPrefs.Save();
    }

    public static bool HaveShowFirstEvaluationPopUp
    {
        get
        {
            // Gates AddVictoryNum: consecutive wins are not counted until this flag is saved as
            // true.
            if (PlayerPrefs.GetInt(PlayerPrefsName.HaveShowFirstEvaluationPopUp, 0) == 1)
                return true;
            else
                return false;
        }
    }

    public static void SetHaveShowFirstEvaluationPopUp(bool haveShow)
    {
        if (haveShow)
            PlayerPrefs.SetInt(PlayerPrefsName.HaveShowFirstEvaluationPopUp, 1);
        else
            PlayerPrefs.SetInt(PlayerPrefsName.HaveShowFirstEvaluationPopUp, 0);

        PlayerPrefs.Save();
    }
}
