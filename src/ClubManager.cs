/*
 * Applies the club ranking rules: it settles a match into score and exp, levels a club from exp,
 * and simulates a round of AI club matches. SimulateClubBattle picks the pairs, then calls
 * CalculScore and AddClubExp for the winner and the loser. Level thresholds come from
 * SaveDataManager, and every rate and coefficient comes from ClubConfig.
 */
using UnityEngine;

/// <summary>
/// 俱乐部规则：排位分结算、俱乐部经验升级、AI俱乐部模拟对决（数值见ClubConfig）
/// </summary>
public class ClubManager
{
    private static ClubManager _instance = null;
    private static readonly object _lock = new object();

    public static ClubManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new ClubManager();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// 结算一场对决：胜者加基础分，败者按所在段位系数扣分；
    /// 胜者经验=基础经验+对手高出的分差/胜利系数，败者经验=基础经验+对手高出的分差/失败系数
    /// </summary>
    /// <param name="winnerScore">胜方排位分</param>
    /// <param name="loserScore">败方排位分</param>
    /// <param name="winnerExp">胜方所得经验</param>
    /// <param name="loserExp">败方所得经验</param>
    public void CalculScore(ref int winnerScore, ref int loserScore, out int winnerExp, out int loserExp)
    {
        // A positive differ means the winner was ranked lower, and only that gap adds winner exp.
        // Only a negative differ (a lower-ranked loser) adds loser exp. Integer division drops
        // remainders; for example, a gap of 25 with a coefficient of 10 adds 2.
        int differ = loserScore - winnerScore;
        winnerExp = ClubConfig.BASE_CLUB_ADD_EXP + Mathf.Max(0, differ) / ClubConfig.WIN_TRANSLATE_EXP_COFF;
        loserExp = ClubConfig.BASE_CLUB_ADD_EXP + Mathf.Max(0, -differ) / ClubConfig.LOSE_TRANSLATE_EXP_COFF;
        winnerScore += ClubConfig.BASE_WIN_SCORE;
        // The deduct coefficient is looked up from the loser's score before the deduction. The int
        // cast truncates the product toward zero.
        loserScore -= (int)(ClubConfig.BASE_WIN_SCORE * GetDeductScoreCoff(loserScore));
    }

    /// <summary>
    /// 扣分系数（按排位分段位）
    /// </summary>
    private float GetDeductScoreCoff(int score)
    {
        if (score < ClubConfig.CLUB_DAN_0_SCORE)
            return ClubConfig.DEDUCT_SCORE_COFF_0;
        if (score < ClubConfig.CLUB_DAN_1_SCORE)
            return ClubConfig.DEDUCT_SCORE_COFF_0_1;
        if (score < ClubConfig.CLUB_DAN_2_SCORE)
            return ClubConfig.DEDUCT_SCORE_COFF_1_2;
        if (score < ClubConfig.CLUB_DAN_3_SCORE)
            return ClubConfig.DEDUCT_SCORE_COFF_2_3;
        return ClubConfig.DEDUCT_SCORE_COFF_3;
    }

    /// <summary>
    /// 增加俱乐部经验，按经验表逐级升级；满级时经验封顶为该级的升级经验
    /// </summary>
    public void AddClubExp(ref int exp, ref int lv, int addExp)
    {
        SaveDataManager sdm = SaveDataManager.Instance;
        exp += addExp;
        // Loops so that one large gain can climb several levels, paying each threshold from the
        // exp in turn.
        while (lv < sdm.MaxClubLv && exp >= sdm.GetClubUpLvExp(lv))
        {
            exp -= sdm.GetClubUpLvExp(lv);
            lv++;
        }
        if (lv >= sdm.MaxClubLv)
        {
            // At max level the leftover exp is capped at that level's threshold, which must exist
            // in the exp table.
            exp = Mathf.Min(exp, sdm.GetClubUpLvExp(lv));
        }
    }

    /// <summary>
    /// 模拟一轮AI俱乐部对决：每个俱乐部随机挑战另一个俱乐部，
    /// 基础胜率BASE_WIN_RATE，每高出(低于)对手DIFFER_SCORE_CHANGE_WIN_RATE分胜率加(减)1，最多调整CHANGEEABLE_WIN_RATE
    /// </summary>
    public void SimulateClubBattle(JsonEnemyClubInfo[] clubs)
    {
        // With fewer than two clubs there is no opponent to pick.
        if (clubs.Length < 2)
            return;
        for (int i = 0; i < clubs.Length; i++)
        {
            // Random.Range with ints excludes the upper bound, so the offset runs from 1 to
            // Length-1 and j never equals i. For example, with 4 clubs, i=3 and an offset of 2
            // give j=1.
            int j = (i + Random.Range(1, clubs.Length)) % clubs.Length;
            int change = Mathf.Clamp((clubs[i].Score - clubs[j].Score) / ClubConfig.DIFFER_SCORE_CHANGE_WIN_RATE,
                -ClubConfig.CHANGEEABLE_WIN_RATE, ClubConfig.CHANGEEABLE_WIN_RATE);
            // Random.Range(0, 100) yields 0-99, so the sum is the challenger's chance in percent.
            // A club can fight more than once per round, because it may also be picked as an
            // opponent.
            bool challengerWin = Random.Range(0, 100) < ClubConfig.BASE_WIN_RATE + change;
            JsonEnemyClubInfo winner = challengerWin ? clubs[i] : clubs[j];
            JsonEnemyClubInfo loser = challengerWin ? clubs[j] : clubs[i];
            int winExp, loseExp;
            // Exp is derived from the scores before CalculScore changes them, and is then fed into
            // each side's level progress.
            CalculScore(ref winner.Score, ref loser.Score, out winExp, out loseExp);
            AddClubExp(ref winner.CurExp, ref winner.ClubLv, winExp);
            AddClubExp(ref loser.CurExp, ref loser.ClubLv, loseExp);
        }
    }
}
