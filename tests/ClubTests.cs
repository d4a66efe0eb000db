/*
 * Checks how a finished match moves club scores and experience, how club experience turns into
 * levels, and how a simulated round of enemy-club matches is saved. The first two tests call
 * ClubManager directly with local numbers. The third goes through SaveDataManager and reads the
 * result back from a fresh start.
 */
using UnityEngine;
using Xunit;

public class ClubTests
{
    [Fact]
    public void ALossAtLowScoreCostsNothingAndAtTheTopDanCostsDouble()
    {
        int winner = 300, loser = 450, winExp, loseExp;
        ClubManager.Instance.CalculScore(ref winner, ref loser, out winExp, out loseExp);
        // 300 beats 450: the winner gains 8 and the loser keeps 450; the winner's exp is 8 + (450
        // - 300) / 5 = 38 and the loser's is 8.
        Assert.Equal(new[] { 308, 450, 8 + 150 / 5, 8 }, new[] { winner, loser, winExp, loseExp });
        winner = 2500;
        loser = 2300;
        ClubManager.Instance.CalculScore(ref winner, ref loser, out winExp, out loseExp);
        // 2500 beats 2300: the winner gains 8 and the loser drops 16 to 2284; the loser's exp is 8
        // + 200 / 10 = 28.
        Assert.Equal(new[] { 2508, 2284, 8, 8 + 200 / 10 }, new[] { winner, loser, winExp, loseExp });
    }

    [Fact]
    public void ClubExpClimbsLevelByLevelAndIsCappedAtTheTopLevel()
    {
        SaveDataManager sdm = SaveTests.Start(true);
        int lv = 1, exp = 0;
        ClubManager.Instance.AddClubExp(ref exp, ref lv, sdm.GetClubUpLvExp(1) + sdm.GetClubUpLvExp(2) + 1);
        // Exactly enough for levels 1 and 2, plus 1, lands on level 3 with 1 left over.
        Assert.Equal(new[] { 3, 1 }, new[] { lv, exp });
        lv = sdm.MaxClubLv;
        ClubManager.Instance.AddClubExp(ref exp, ref lv, 1000000);
        // At the top level, exp stops at that level's own requirement instead of growing.
        Assert.Equal(new[] { sdm.MaxClubLv, sdm.GetClubUpLvExp(sdm.MaxClubLv) }, new[] { lv, exp });
    }

    [Fact]
    public void SimulatedBattlesPayEachWinnerAndSpareLosersBelowTheFirstDan()
    {
        SaveDataManager sdm = SaveTests.Start(true);
        JsonEnemyClubInfo[] clubs = sdm.EnemyClubInfos;
        foreach (JsonEnemyClubInfo c in clubs) c.Score = 100;
        sdm.SimulateClubBattle();
        int total = 0;
        // Start(false) re-reads the save, so this sum only counts what the simulation wrote to
        // disk.
        foreach (JsonEnemyClubInfo c in SaveTests.Start(false).EnemyClubInfos) total += c.Score;
        // Every club started at 100, so the expected total is 100 per club plus 8 per club.
        Assert.Equal(108 * clubs.Length, total);
    }
}
