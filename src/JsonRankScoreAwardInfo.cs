/*
 * Holds the state of one rank-score award. Both flags start false with either constructor.
 */
using System;

/// <summary>
/// 存档：排位奖励领取状态
/// </summary>
[Serializable]
public class JsonRankScoreAwardInfo
{
    public int RankScoreAwardId;
    public bool IsCanGet;
    public bool HaveGet;

    public JsonRankScoreAwardInfo()
    {
    }

    public JsonRankScoreAwardInfo(int rankScoreAwardId)
    {
        RankScoreAwardId = rankScoreAwardId;
    }
}
