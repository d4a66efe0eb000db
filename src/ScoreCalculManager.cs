/*
 * Keeps each boxer's statistics per round for the current fight scene: the punches InputCommond
 * reports, and the hits, guards, dodges and guard breaks DamageDeciderManager writes into the
 * round's ScoreData. The total is the sum of the rounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreCalculManager : MonoBehaviour
{
    #region 单例
    private static ScoreCalculManager _instance = null;
    private static readonly object _lock = new object();

    public static ScoreCalculManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("ScoreCalculManager");
                        _instance = go.AddComponent<ScoreCalculManager>();
                    }
                }
            }
            return _instance;
        }
    }
    #endregion

    //Key为拳手编号 Value为每回合的统计
    private Dictionary<int, List<ScoreData>> _dicRoundScoreDatas = new Dictionary<int, List<ScoreData>>();

    /// <summary>
    /// 出拳计数，只在回合进行中计入
    /// </summary>
    public void AddPunchCount(BoxerState boxerState)
    {
        if (CompetitionManager.Instance.IsStart)
        {
            GetRoundScoreData(boxerState.BoxerCode).PunchCount++;
        }
    }

    /// <summary>
    /// 当前回合的统计
    /// </summary>
    public ScoreData GetRoundScoreData(int boxerCode)
    {
        if (!_dicRoundScoreDatas.ContainsKey(boxerCode))
        {
            _dicRoundScoreDatas.Add(boxerCode, new List<ScoreData>());
        }
        List<ScoreData> rounds = _dicRoundScoreDatas[boxerCode];
        while (rounds.Count < CompetitionManager.Instance.CurRound)
        {
            rounds.Add(new ScoreData());
        }
        return rounds[rounds.Count - 1];
    }

    /// <summary>
    /// 全场的统计
    /// </summary>
    public ScoreData GetTotalScoreData(int boxerCode)
    {
        ScoreData total = new ScoreData();
        GetRoundScoreData(boxerCode);
        foreach (ScoreData round in _dicRoundScoreDatas[boxerCode])
        {
            total.PunchCount += round.PunchCount;
            total.HitCount += round.HitCount;
            total.GuardSuccesCount += round.GuardSuccesCount;
            total.DodgeSuccessCount += round.DodgeSuccessCount;
            total.DisruptingCount += round.DisruptingCount;
            total.Score += round.Score;
        }
        return total;
    }
}
