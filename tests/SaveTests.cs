/*
 * Checks SaveDataManager against its save file: founding, unlocks by club level, rank-score
 * rewards, match settlement and energy recovery. Start() tears down every object so
 * SaveDataManager.Instance re-reads the save, or builds a first one when newSave deleted it.
 * Founded() is the common starting point, a new club at 600 score with 300 money and 10 energy.
 */
using System;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class SaveTests
{
    // A fresh start of the game: every object gone, the managers re-read Save.Json (or build a first save).
    internal static SaveDataManager Start(bool newSave)
    {
        EngineHost.Reset();
        // Reset comes first so no live manager writes the old data back after the file is deleted.
        if (newSave) File.Delete(SaveDataManager.PATH_SAVE);
        return SaveDataManager.Instance;
    }

    internal static SaveDataManager Founded()
    {
        SaveDataManager sdm = Start(true);
        sdm.CreateClub("Lions", "flag", "color", 1001);
        return sdm;
    }

    [Fact]
    public void FoundedClubIsReadBackByAFreshStart()
    {
        Founded();
        SaveDataManager sdm = Start(false);
        Assert.True(sdm.IsCreatedClub);
        Assert.Equal(new object[] { "Lions", "flag", "color", 1, 600, 300, 10, 1001 },
            new object[] { sdm.CurClubName, sdm.CurClubLogoIconPath, sdm.CurClubColorPath, sdm.CurClubLv, sdm.CurClubScore, sdm.Money, sdm.Energy, sdm.CurBoxerId });
        Assert.True(sdm.CurBoxerInfo.IsOwn && sdm.FindJsonGloveInfo(1001).IsOwn && sdm.FindJsonShortInfo(1001).IsOwn);
    }

    [Fact]
    public void UnlocksFollowClubLevel()
    {
        SaveDataManager sdm = Founded();
        BoxerContent boxer = ContentManager.Instance.DicBoxerContents.Values
            .Where(b => b.UnlockCondition == UnlockCondition.ClubLv && b.UnlockParam > 1).OrderBy(b => b.UnlockParam).First();
        sdm.CurClubLv = boxer.UnlockParam - 1;
        // The level alone does not unlock; the change event must be fired.
        sdm.InvokeOnCulbLvChangeEvent();
        Assert.False(sdm.FindJsonBoxerInfo(boxer.Id).IsUnlock);
        sdm.CurClubLv = boxer.UnlockParam;
        sdm.InvokeOnCulbLvChangeEvent();
        Assert.True(sdm.FindJsonBoxerInfo(boxer.Id).IsUnlock);
    }

    [Fact]
    public void RankRewardIsClaimedOnceTheScoreIsReachedAndOnlyOnce()
    {
        SaveDataManager sdm = Founded();
        ContentManager cm = ContentManager.Instance;
        // The first reward above the starting score of 600, so it cannot be claimed yet.
        RankScoreAwardContent award = cm.DicRankScoreAwardContents.Values.Where(a => a.RankScore > 600).OrderBy(a => a.RankScore).First();
        // Sums the item 1001 counts in the reward's award list; the money check below expects
        // exactly this amount.
        int paid = award.ListAwardId.Select(id => cm.FindContent<AwardListContent>(id, cm.DicAwardListContents))
            .Where(a => a.AwardType == AwardType.Item && a.ItemId == 1001).Sum(a => a.Count);
        sdm.GetRankScoreAward(award.Id);
        // Claiming before the score is reached does nothing.
        Assert.False(sdm.FindJsonRankScoreAwardInfo(award.Id).HaveGet);
        sdm.CurClubScore = award.RankScore;
        // The highest score must be updated before the claim is accepted.
        sdm.UpdateHighestRankScore();
        sdm.GetRankScoreAward(award.Id);
        string once = JsonMapper.ToJson(sdm.Data);
        sdm.GetRankScoreAward(award.Id);
        Assert.True(sdm.FindJsonRankScoreAwardInfo(award.Id).HaveGet);
        Assert.Equal(300 + paid, sdm.Money);
        // A second claim leaves the serialized data unchanged.
        Assert.Equal(once, JsonMapper.ToJson(sdm.Data));
    }

    [Fact]
    public void MatchIsSettledForAWinAndForALoss()
    {
        SaveDataManager sdm = Founded();
        sdm.RandomNewEnemy(false);
        JsonEnemyClubInfo enemy = sdm.CurEnemyClubInfo;
        enemy.Score = 600;
        enemy.ClubLv = 1;
        enemy.CurExp = 0;
        // One exp short of the next club level.
        sdm.CurClubExp = sdm.CurUpClubExp - 1;
        sdm.CompetitionSettleClubInfo(true);
        // Win against an equal 600: +8 to 608, the enemy 596; the 8 exp levels the club to 2 with
        // 7 left; the enemy gets 8.
        Assert.Equal(new[] { 608, 596, 2, 7, 8, 1, 1 },
            new[] { sdm.CurClubScore, enemy.Score, sdm.CurClubLv, sdm.CurClubExp, enemy.CurExp, sdm.CurBoxerInfo.WinCount, sdm.CurBoxerInfo.TotalCount });
        enemy.Score = 1000;
        sdm.CompetitionSettleClubInfo(false);
        // the loser faced a club 392 points higher: 8 + 392 / 10 exp; the winner 8
        Assert.Equal(new[] { 604, 1008, 2, 7 + 8 + 39, 16, 1, 2 },
            new[] { sdm.CurClubScore, enemy.Score, sdm.CurClubLv, sdm.CurClubExp, enemy.CurExp, sdm.CurBoxerInfo.WinCount, sdm.CurBoxerInfo.TotalCount });
    }

    /// <summary>
    /// Energy 1 and a last recovery 3 periods of 600 s plus 100 s ago.
    /// </summary>
    [Fact]
    public void EnergyRecoversFromAnOldTimeStampUpToTen()
    {
        SaveDataManager sdm = Founded();
        sdm.CutEnery(9);
        PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp() - 600 * 3 - 100);
        sdm = Start(false);
        PlayerDataManager.Instance.OpenEnergyRecoveryLogic();
        EngineHost.Frame();
        EngineHost.Frame();
        // Three periods passed, so 1 + 3 = 4.
        Assert.Equal(4, sdm.Energy);
        // 100 s into the next period leaves about 500 s until the next point.
        Assert.InRange(PlayerDataManager.Instance.RecoveryEnergySecond, 499, 500);
        PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp() - 600 * 20);
        PlayerDataManager.Instance.OpenEnergyRecoveryLogic();
        EngineHost.Frame();
        // Twenty periods would give far more, but energy stops at 10.
        Assert.Equal(10, sdm.Energy);
    }
}
