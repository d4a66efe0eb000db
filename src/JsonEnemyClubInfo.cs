/*
 * Holds the saved level, experience and score of one AI club, as public fields for LitJson.
 */
using System;

/// <summary>
/// 存档：AI俱乐部信息
/// </summary>
[Serializable]
public class JsonEnemyClubInfo
{
    public int ClubId;
    public int ClubLv;
    public int CurExp;
    public int Score;

    public JsonEnemyClubInfo()
    {
    }

    public JsonEnemyClubInfo(int clubId)
    {
        ClubId = clubId;
    }

    /// <summary>
    /// Sets only level and score, so ClubId stays 0.
    /// </summary>
    public JsonEnemyClubInfo(int clubLv, int score)
    {
        ClubLv = clubLv;
        Score = score;
    }
}
