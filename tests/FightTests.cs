/*
 * Runs the fight scenes through the engine host: each test starts from a fresh save at the main
 * menu, enters a match or practice through button clicks, then drives boxers with host touch and
 * key commands or by queueing commands on a boxer. Blue (code 1) is the player and Red (code 2)
 * the enemy. Quiet() calms the enemy AI and resets both boxers to 100 health, stamina and
 * strength, so the asserted damage and stamina numbers start from a known base. Every fight starts
 * from a fresh save.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The fight scenes as the host runs them: entered from the menu, fought with the host's touches and keys.
public class FightTests
{
    static FightTests()
    {
        // Gives the process its own temp data folder when none is set, so the save deleted and
        // rewritten here belongs to this process id alone.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("BOXINGCLUB_DATA")))
            Environment.SetEnvironmentVariable("BOXINGCLUB_DATA", Path.Combine(Path.GetTempPath(), "boxingclub-tests-" + Environment.ProcessId));
    }

    // A fresh start with a founded club, at the main menu.
    static SaveDataManager Menu(bool guideDone = true)
    {
        // Tears down every object and manager before the save file is deleted, so the next start
        // builds a first save.
        EngineHost.Reset();
        File.Delete(SaveDataManager.PATH_SAVE);
        LanguageManager.Instance.ChangeLanguageType(LanguageType.English);
        PlayerPrefsTools.SetIsCompleteGuide(guideDone);
        Scenes.Register();
        // Scene 0 is the start scene; the club is then founded directly and scene 2 loaded to
        // reach the menu.
        SceneManager.LoadScene(0);
        EngineHost.Run(1f);
        SaveDataManager.Instance.CreateClub("Iron Bears", "UISprites/Club/Flag_1", "UISprites/Club/Color_1", 1001);
        SceneManager.LoadScene(2);
        EngineHost.Run(1f);
        return SaveDataManager.Instance;
    }

    static string Do(params string[] lines)
    {
        // Each line is one host command (click, tap, swipe, wait, key and so on), run in order;
        // the returned string is the host's dump of the screen, which the tests search for paths
        // and texts.
        foreach (string line in lines) HostCommands.Run(line);
        return HostCommands.Screen();
    }

    static BoxerState Blue { get { return DamageDeciderManager.Instance.GetBoxerState(1); } }
    static BoxerState Red { get { return DamageDeciderManager.Instance.GetBoxerState(2); } }
    static CompetitionManager Match { get { return CompetitionManager.Instance; } }
    static ScoreData Round(BoxerState b) { return ScoreCalculManager.Instance.GetRoundScoreData(b.BoxerCode); }

    // The enemy stops, ignores the player and comes back to idle; both start fresh.
    static EnemyAIControl Quiet()
    {
        // Turning the AI off is not enough by itself: stopping its coroutines ends any thinking
        // already running, and a zero response probability keeps it from reacting to Blue.
        EnemyAIControl ai = Red.GetComponent<EnemyAIControl>();
        ai.enabled = false;
        ai.ResponsePlayerProbability = 0;
        ai.StopAllCoroutines();
        foreach (BoxerState b in new[] { Blue, Red })
        {
            // Clears queued commands and any open guard, and sends both boxers to idle, so a
            // test's first command starts from rest.
            b.GetComponent<InputCommond>().ClearCommond();
            b.GetComponent<InputCommond>().SetGuardCommondVisble(false);
            b.GetComponent<BoxerAnimInFight>().PlayIdle();
            b.CurHp = b.Hp = 100; b.CurStamina = b.Stamina = 100; b.Strength = 100;
        }
        return ai;
    }

    static void Command(BoxerState b, CommondType type, float wait = 1f)
    {
        // Queues the command and advances the engine by wait seconds (1 by default) so the move
        // can finish and land.
        b.GetComponent<InputCommond>().AddInputCommond(type);
        EngineHost.Run(wait);
    }

    static SaveDataManager EnterMatch()
    {
        SaveDataManager sdm = Menu();
        string ready = Do("click BtnCompetition", "wait 6");
        // The ready screen names the player's boxer against the enemy chosen for this match.
        Assert.Contains("Txt_Des: \"Jack Stone VS " + sdm.CurEnemyName + "\"", ready);
        // A founded club starts with 300 money and 10 energy, so entering a match has taken 100
        // money and 2 energy.
        Assert.Equal(new[] { 200, 8 }, new[] { sdm.Money, sdm.Energy });
        Assert.Contains("Center/Txt_Round: \"Round 1\"", Do("click Btn_ClickIn", "wait 3"));
        Assert.True(Match.IsStart);
        return sdm;
    }

    static void Practice()
    {
        Menu();
        // Practice shows "No limit" in place of the round clock.
        Assert.Contains("Center/Txt_Time: \"No limit\"", Do("click BtnPractice", "wait 3"));
        Quiet();
    }

    [Fact]
    public void TutorialWaitsForEachMoveThenStartsTheMatch()
    {
        Menu(false);
        // The tutorial only starts once the guide is not marked done; each step's prompt names the
        // move it waits for.
        Assert.Contains("cross", Do("wait 1", "click BtnStartCompetition", "wait 2"));
        Assert.Contains("hook", Do("tap 900 360", "wait 1", "tap 300 360", "wait 1"));
        Assert.Contains("hook", Do("swipe 600 360 300 360", "wait 1"));
        Assert.Contains("uppercut", Do("swipe 300 360 600 360", "wait 1", "swipe 900 200 900 600", "wait 1"));
        Assert.Contains("guard", Do("swipe 300 200 300 600", "wait 1"));
        Assert.Contains("dodge", Do("hold2", "wait 1", "release2"));
        // Before the last gesture of the tutorial the match has still not started.
        Assert.False(Match.IsStart);
        Assert.Contains("Center/Txt_Round: \"Round 1\"", Do("swipe 600 600 600 200", "wait 3"));
        Assert.True(Match.IsStart && PlayerPrefsTools.IsCompleteGuide);
    }

    [Fact]
    public void MatchWonByKoPaysThePrizeAndSettlesTheClub()
    {
        SaveDataManager sdm = EnterMatch();
        Quiet();
        // One health left, so Blue's first landed punch ends the match by KO.
        Red.CurHp = 1;
        Do("tap 900 360", "wait 2");
        Assert.True(Match.IsFinish && Match.IsKoFinish && Match.IsBlueWin);
        Assert.Contains("Center/Txt_Result: \"YOU WIN\"", Do("wait 8"));
        // The club started at 600, so the win raised its score.
        Assert.True(sdm.CurClubScore > 600);
        Assert.Equal(new[] { 1, 1 }, new[] { sdm.CurBoxerInfo.WinCount, sdm.CurBoxerInfo.TotalCount });
        // The prize of 300 money raises the 200 left after the entry fee to 500.
        Assert.Contains("Money x300", Do("click Btn_ClickIn", "wait 2"));
        Assert.Contains("BattleSubDialog/BtnCompetition", Do("click BtnOk", "wait 2"));
        Assert.Equal(500, sdm.Money);
    }

    [Fact]
    public void PauseStopsTheClockAndSurrenderIsALoss()
    {
        SaveDataManager sdm = EnterMatch();
        Assert.Contains("Surrender", Do("click Btn_Pause"));
        // While the pause dialog is open the countdown must not move.
        float clock = Match.CurCountDown;
        Do("wait 2");
        Assert.Equal(clock, Match.CurCountDown);
        Do("click BtnClose", "wait 1");
        // Closing the dialog lets the clock run again.
        Assert.True(Match.CurCountDown < clock);
        // Surrendering from the pause dialog returns to the battle menu and is settled as a loss:
        // score below 600, one match, no win.
        Assert.Contains("BattleSubDialog/BtnCompetition", Do("click Btn_Pause", "click ExitSwitch/BtnSwitch", "click BtnYes", "wait 2"));
        Assert.True(sdm.CurClubScore < 600);
        Assert.Equal(new[] { 0, 1 }, new[] { sdm.CurBoxerInfo.WinCount, sdm.CurBoxerInfo.TotalCount });
        // After leaving the fight, game time runs at normal speed again.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PracticeHasNoClockNoCostAndNoSettling()
    {
        Practice();
        float clock = Match.CurCountDown;
        Do("wait 2");
        Assert.Equal(clock, Match.CurCountDown);
        Red.CurHp = 1;
        // With Red at one health, key Q ends the bout and returns to the practice entry.
        Assert.Contains("BattleSubDialog/BtnPractice", Do("key Q", "wait 3"));
        SaveDataManager sdm = SaveDataManager.Instance;
        // Practice leaves money, energy, club score and match count at the founding values.
        Assert.Equal(new[] { 300, 10, 600, 0 }, new[] { sdm.Money, sdm.Energy, sdm.CurClubScore, sdm.CurBoxerInfo.TotalCount });
    }

    [Fact]
    public void DamageFollowsStrengthAndPunchKind()
    {
        Practice();
        Command(Blue, CommondType.CrossRight);
        // Starting from 100: a cross takes 5, a hook 10 more (85), an uppercut 15 more (70).
        Assert.Equal(95f, Red.CurHp, 3);
        Command(Blue, CommondType.HookLeft);
        Assert.Equal(85f, Red.CurHp, 3);
        Command(Blue, CommondType.UpHookRight);
        Assert.Equal(70f, Red.CurHp, 3);
        Blue.CurStamina = 0;
        Command(Blue, CommondType.CrossLeft);
        // With no stamina the cross only takes 1 (70 to 69) and Blue's punch speed turns Weak.
        Assert.Equal(69f, Red.CurHp, 3);
        Assert.Equal(PunchSpeedType.Weak, Blue.PunchSpeedType);
        // All four landed punches count as hits in Blue's round score.
        Assert.Equal(4, Round(Blue).HitCount);
    }

    [Fact]
    public void GuardBlocksWhileStaminaLastsAndDodgeAvoids()
    {
        Practice();
        Command(Red, CommondType.GuardOpen, 0.1f);
        Command(Blue, CommondType.CrossRight);
        // A guarded cross does no health damage but costs Red 14 stamina (100 to 86), and counts
        // as one successful guard.
        Assert.Equal(new[] { 100f, 100 - 14f }, new[] { Red.CurHp, Red.CurStamina });
        Assert.Equal(1, Round(Red).GuardSuccesCount);
        Red.CurStamina = 5;
        Command(Blue, CommondType.CrossRight);
        // With only 5 stamina the guard gives way: the cross lands for 5 and Blue is credited with
        // one disruption.
        Assert.Equal(95f, Red.CurHp, 3);
        Assert.Equal(1, Round(Blue).DisruptingCount);
        Command(Red, CommondType.GuardClose, 1f);
        Command(Red, CommondType.Dodge, 0f);
        Command(Blue, CommondType.CrossLeft);
        // After closing the guard and dodging, the cross misses: health stays at 95 and one dodge
        // is counted.
        Assert.Equal(95f, Red.CurHp, 3);
        Assert.Equal(1, Round(Red).DodgeSuccessCount);
    }

    [Fact]
    public void StaminaPaysPunchesAndRecoversAfterAWait()
    {
        Practice();
        Command(Blue, CommondType.HookLeft, 0.5f);
        // A hook costs 40 stamina (100 to 60).
        Assert.Equal(60f, Blue.CurStamina, 3);
        EngineHost.Run(2.6f);
        // After 2.6 more seconds stamina is full again.
        Assert.Equal(100f, Blue.CurStamina, 3);
        Blue.CurStamina = 30;
        Command(Blue, CommondType.UpHookLeft, 2.5f);
        // An uppercut started with 30 stamina leaves exactly 0.
        Assert.Equal(0f, Blue.CurStamina);
        EngineHost.Run(3f);
        // Three seconds then restore the full 100.
        Assert.Equal(100f, Blue.CurStamina, 3);
    }

    [Fact]
    public void ClockEndsTheRoundAndTheLastRoundGoesByScore()
    {
        EnterMatch();
        Quiet();
        Red.CurHp = 50;
        // One second left on the clock, so the round ends by time during the wait.
        Match.CurCountDown = 1;
        Assert.Contains("Center/Txt_Round: \"Round 1\"", Do("wait 5"));
        // When round 1 ends by time the screen still shows "Round 1" and the match goes on.
        Assert.False(Match.IsFinish);
        Assert.Contains("Center/Txt_Round: \"Round 2\"", Do("click Btn_ClickIn", "wait 4"));
        // Red, left at 50 health, starts round 2 at 70.
        Assert.Equal(70f, Red.CurHp, 3);
        Match.CurRound = 3;
        Round(Red).Score = 3;
        // In round 3 Red is ahead on points, 3 to 2, so time running out must give Red the match.
        Round(Blue).Score = 2;
        Match.CurCountDown = 1;
        Do("wait 10");
        // Finished, not by KO, and Blue lost.
        Assert.True(Match.IsFinish && !Match.IsKoFinish && !Match.IsBlueWin);
        Assert.Contains("Center/Txt_Result: \"YOU LOSE\"", HostCommands.Screen());
    }

    [Fact]
    public void BufferedCommandsRunInOrder()
    {
        Practice();
        InputCommond input = Blue.GetComponent<InputCommond>();
        input.AddInputCommond(CommondType.CrossLeft);
        input.AddInputCommond(CommondType.HookRight);
        input.AddInputCommond(CommondType.UpHookLeft);
        EngineHost.Frame();
        // One frame starts only the first queued punch; the other two stay buffered in order.
        Assert.Equal(AttackType.CrossLeft, Blue.GetComponent<BoxerAnimInFight>().CurAttackType);
        Assert.Equal(new[] { CommondType.HookRight, CommondType.UpHookLeft }, input.ListCommond.Select(c => c.CommType));
        // a move while attacking waits in the buffer and does not cut the punches before it
        input.AddInputCommond(CommondType.MoveLeft);
        EngineHost.Frame();
        Assert.Equal(new[] { CommondType.HookRight, CommondType.UpHookLeft, CommondType.MoveLeft }, input.ListCommond.Select(c => c.CommType));
    }

    [Fact]
    public void EffectsReturnToTheManagerAndADestroyedOneLeavesThePool()
    {
        // Plays an effect under a parent, lets it finish, then destroys the parent of a second
        // playing copy; the next request must still get a usable effect from the manager.
        EngineHost.Reset();
        FxControlManager fx = FxControlManager.Instance;
        GameObject father = new GameObject("Father");
        fx.PlayFx(1003, father.transform, Vector3.zero);
        FxObject played = father.GetComponentInChildren<FxObject>();
        EngineHost.Run(2f);
        // A finished effect is moved back under the manager.
        Assert.Equal(fx.transform, played.transform.parent);
        fx.PlayFx(1003, father.transform, Vector3.zero);
        // Destroying the parent also destroys the effect playing under it.
        UnityEngine.Object.Destroy(father);
        EngineHost.Frame();
        fx.PlayFx(1003, Vector3.zero);
        // The request after the destroy is served, so the destroyed object has not been handed out
        // again.
        Assert.Contains(fx.GetComponentsInChildren<FxObject>(), f => f.IsInUse);
    }

    [Fact]
    public void EnemyReactsToThePlayersPunchAndThinksAnew()
    {
        Practice();
        EnemyAIControl ai = Quiet();
        // Response probability 100 with guard, dodge and inaction weighted 0 leaves a
        // counter-punch as the only response.
        ai.ResponsePlayerProbability = 100;
        ai.ResponseGuardWeight = ai.ResponseDodgeWeight = ai.ResponseInActiveWeight = 0;
        // 100 is outside the normal think-time range, so a value back inside
        // THINK_TIME_MIN..THINK_TIME_MAX shows the AI started thinking again.
        ai.CurThinkTime = 100;
        int punches = Round(Red).PunchCount;
        Command(Blue, CommondType.CrossLeft, 0.05f);
        Assert.InRange(ai.CurThinkTime, EnemyAIControl.THINK_TIME_MIN, EnemyAIControl.THINK_TIME_MAX);
        Assert.Equal(punches + 1, Round(Red).PunchCount);
    }
}
