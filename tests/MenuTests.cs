/*
 * Runs the start and the menus through the engine host: each test starts the program from scene 0,
 * with or without a save, then drives it with host commands and checks the screen dump, the saved
 * data and the boxer shown on the menu. Founded() goes through the welcome flow once, then
 * restarts, so most tests begin at the menu of a saved club. Shop lists reuse the same paths for
 * every item, so list buttons are found through the text beside them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The start and the menus as the host runs them: scene 0, then the user's commands.
public class MenuTests
{
    // A start of the program (fresh: no save); returns the first screen.
    static string Start(bool fresh, bool guideDone = false, bool testMode = false)
    {
        // Resets every object before the save is deleted, so a fresh start really has no save.
        EngineHost.Reset();
        if (fresh) File.Delete(SaveDataManager.PATH_SAVE);
        LanguageManager.Instance.ChangeLanguageType(LanguageType.English);
        PlayerPrefsTools.SetIsCompleteGuide(guideDone);
        // A null value removes the variable, so test mode is off unless asked for.
        Environment.SetEnvironmentVariable("BOXINGCLUB_TESTMODE", testMode ? "1" : null);
        Scenes.Register();
        SceneManager.LoadScene(0);
        EngineHost.Run(1f);
        return HostCommands.Screen();
    }

    static string Do(params string[] lines)
    {
        foreach (string line in lines) HostCommands.Run(line);
        return HostCommands.Screen();
    }

    static SaveDataManager Founded(bool guideDone = false, bool testMode = false)
    {
        Start(true);
        // Welcome, club name, create, recruit the first boxer; the second start then loads that
        // save.
        Do("click BtnNext", "type InputField Iron Bears", "click CreateClubWindow/Content/BtnNext", "click BtnRecruit", "wait 1");
        Start(false, guideDone, testMode);
        return SaveDataManager.Instance;
    }

    // Presses a button of the list item that shows the text (the items share their paths).
    static void ClickItem(string text, string button)
    {
        // The first Text in any root whose text matches exactly; its button is a sibling looked up
        // by name.
        Text name = EngineHost.Roots().SelectMany(r => r.GetComponentsInChildren<Text>()).First(t => t.text == text);
        // Clicks directly with no pointer data, then runs half a second so the reaction is shown.
        name.transform.parent.Find(button).GetComponent<Button>().OnPointerClick(null);
        EngineHost.Run(0.5f);
    }

    static string MainBoxerSkin(string part)
    {
        Transform boxer = GameObject.Find("BoxerMainPos").transform.GetChild(0);
        // Returns the shown boxer's object name and the material of the named part, so tests can
        // see which skin is worn.
        return boxer.name + "/" + boxer.Find(part).GetComponent<SkinnedMeshRenderer>().material.name;
    }

    [Fact]
    public void FirstStartOpensTheWelcomeFlowAndFoundsTheClub()
    {
        Assert.Contains("WelcomWindow/Content/TxtTitle: \"Welcome\"", Start(true));
        string screen = Do("click BtnNext", "type InputField Iron Bears", "click CreateClubWindow/Content/BtnNext", "click BtnRecruit", "wait 1");
        SaveDataManager sdm = SaveDataManager.Instance;
        // Founding values: level 1, score 600, money 300, energy 10 and boxer 1001.
        Assert.Equal(new object[] { "Iron Bears", 1, 600, 300, 10, 1001 }, new object[] { sdm.CurClubName, sdm.CurClubLv, sdm.CurClubScore, sdm.Money, sdm.Energy, sdm.CurBoxerId });
        // The first boxer, gloves 1001 and shorts 1001 are owned from the start.
        Assert.True(sdm.CurBoxerInfo.IsOwn && sdm.FindJsonGloveInfo(1001).IsOwn && sdm.FindJsonShortInfo(1001).IsOwn);
        Assert.Contains("== UIManager/UICanvas(Clone)/MainMenuDialog(Clone)", screen);
        Assert.Contains("GuideDialog", screen);
        Assert.DoesNotContain("WelcomeDialog", screen);
    }

    [Fact]
    public void EmptyClubNameIsRefused()
    {
        Start(true);
        // Skips typing a name: the create window stays and no club is founded.
        string screen = Do("click BtnNext", "click CreateClubWindow/Content/BtnNext", "wait 1");
        Assert.Contains("CreateClubWindow/Content/TxtTitle", screen);
        Assert.False(SaveDataManager.Instance.IsCreatedClub);
    }

    [Fact]
    public void SecondStartShowsTheMenuWithTheSavedClub()
    {
        SaveDataManager sdm = Founded();
        string screen = HostCommands.Screen();
        Assert.DoesNotContain("WelcomeDialog", screen);
        Assert.Contains("Top/MoneyInfo/TxtMoney: \"300\"", screen);
        Assert.Contains("Top/EnergyInfo/TxtEnergyCount: \"10/10\"", screen);
        Assert.Contains("Top/ClubInfo/LevelBar/Level/TxtLevel: \"1\"", screen);
        Assert.Equal("Boxer_1001(Clone)/Glove_1001", MainBoxerSkin("Gloves"));
        Assert.Contains("TipsDialog", Do("click Top/EnergyInfo/BtnAddEnergy"));
    }

    [Fact]
    public void GloveIsRefusedWithoutMoneyThenBoughtAndEquipped()
    {
        SaveDataManager sdm = Founded();
        sdm.CurClubLv = 2;
        // Raises the club to level 2 and fires the level-change event before the shop is opened.
        sdm.InvokeOnCulbLvChangeEvent();
        Do("click Top/BtnGloves");
        ClickItem("Pro Gloves", "BtnBuy");
        // With 300 money the purchase is refused with a notice and the glove is not owned.
        Assert.Contains("Not enough MONEY", HostCommands.Screen());
        Assert.False(sdm.FindJsonGloveInfo(1003).IsOwn);
        sdm.AddMoney(1000);
        ClickItem("Pro Gloves", "BtnBuy");
        Do("click BtnOk");
        ClickItem("Pro Gloves", "BtnSelect");
        // 1300 money after the gift; 500 left shows the glove cost 800, and it is now the boxer's
        // glove.
        Assert.Equal(new[] { 500, 1003 }, new[] { sdm.Money, sdm.CurBoxerInfo.GloveId });
        Assert.Equal("Boxer_1001(Clone)/Glove_1003", MainBoxerSkin("Gloves"));
    }

    [Fact]
    public void BoxerIsBoughtAndSelectedAndShown()
    {
        SaveDataManager sdm = Founded();
        sdm.AddMoney(1000);
        Do("click Top/BtnBoxer");
        ClickItem("Marco Reyes", "BtnBuy");
        Do("click BtnOk");
        ClickItem("Marco Reyes", "BtnSelect");
        Assert.Equal(1002, sdm.CurBoxerId);
        // The menu now shows the new boxer's model.
        Assert.StartsWith("Boxer_1002(Clone)", MainBoxerSkin("Shorts"));
    }

    [Fact]
    public void ShortsPreviewDressesTheBoxerAndBackRestoresHisOwn()
    {
        Founded();
        Do("click Top/BtnShort");
        ClickItem("Gift Shorts", "BtnChoose");
        // Choosing shorts in the shop only previews them on the menu boxer.
        Assert.Equal("Boxer_1001(Clone)/Short_1002", MainBoxerSkin("Shorts"));
        Do("click Top/BtnBack");
        // Leaving the shop puts the boxer's own shorts back.
        Assert.Equal("Boxer_1001(Clone)/Short_1001", MainBoxerSkin("Shorts"));
    }

    [Fact]
    public void ClubInfoRanksTheClubAmongTheEnemyClubsAndCloses()
    {
        SaveDataManager sdm = Founded();
        string screen = Do("click BtnOpenClubInfo");
        Assert.Contains("ClubInfo/ClubInfo/TxtClubName: \"Iron Bears\"", screen);
        // One ranking line for each enemy club plus one for the player's club.
        Assert.Equal(sdm.EnemyClubInfos.Length + 1, screen.Split("/TxtRanking:").Length - 1);
        Assert.DoesNotContain("ClubInfoDialog", Do("click Window/Content/BtnClose"));
    }

    [Fact]
    public void OptionsSwitchSoundAndReloadTheMenuInTheOtherLanguage()
    {
        Founded();
        Do("click Top/BtnSetting", "click SoundSwitch/BtnSwitch");
        Assert.False(PlayerPrefsTools.SoundSwitchIsOn);
        // The language switch reloads the menu; the new texts appear once the options dialog is
        // closed.
        string screen = Do("click LanguageSwitch/BtnSwitch", "click OptionSubDialog/BtnClose", "wait 1");
        Assert.Equal(LanguageType.Chinese, LanguageManager.Instance.CurLanguageType);
        Assert.Contains("BtnCompetition/TxtTtile: \"竞技赛\"", screen);
        Assert.DoesNotContain("OptionSubDialog", screen);
        // Sound is turned back on, since the switch is stored in player prefs and would carry over
        // into other tests.
        PlayerPrefsTools.SetSoundSwitch(true);
    }

    [Fact]
    public void DailyAwardIsPaidOnceADayAfterTheTutorial()
    {
        DateTime yesterday = DateTime.Now.AddDays(-1);
        JsonSaveData save = Founded().JsonSaveData;
        // Marks the last daily award as claimed yesterday.
        save.DayAwardRecordYear = yesterday.Year; save.DayAwardRecordMonth = yesterday.Month; save.DayAwardRecordDay = yesterday.Day;
        SaveDataManager.Instance.Save();
        // The next start with the tutorial done pays the award (300 to 600) and shows a tip.
        Assert.Contains("TipsDialog", Start(false, guideDone: true));
        Assert.Equal(600, SaveDataManager.Instance.Money);
        Start(false, guideDone: true);
        // A second start on the same day pays nothing more.
        Assert.Equal(600, SaveDataManager.Instance.Money);
    }

    [Fact]
    public void AnimationEventOfAStateNamedApartFromItsClipIsIgnored()
    {
        EngineHost.Reset();
        Animation anim = new GameObject("Dialog").AddComponent<Animation>();
        AnimationClip clip = new AnimationClip { name = "UI_Dialog_In" };
        // The clip is added under a state name that differs from the clip's own name.
        anim.AddClip(clip, "UI_Dialog_In_State");
        AnimationEventLoader.BuildBind(anim).AddAnimationEvent(clip, 0.5f, () => { });
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        // Captures standard error while the state plays, and restores it even if playing throws.
        Console.SetError(log);
        try
        {
            anim.Play("UI_Dialog_In_State");
            EngineHost.Run(1f);
        }
        finally { Console.SetError(error); }
        // The bound event is skipped without any exception being logged.
        Assert.DoesNotContain("Exception", log.ToString());
    }

    [Fact]
    public void TestPanelShowsOnlyWithTheSwitchAndItsButtonsAreSaved()
    {
        Founded();
        Assert.DoesNotContain("TestDialog/", HostCommands.Screen());
        Start(false, testMode: true);
        // Money, energy, rank score and level each get one click.
        string screen = Do("click TestDialog/BtnAddMoney", "click TestDialog/BtnAddEnergy", "click TestDialog/BtnAddRank", "click TestDialog/BtnAddLevel");
        Start(false);
        SaveDataManager sdm = SaveDataManager.Instance;
        // A restart without test mode reads back 5300 money, 15 energy and 700 score, so the
        // panel's gains were saved: 5000, 5 and 100 over the founding values.
        Assert.Equal(new[] { 5300, 15, 700 }, new[] { sdm.Money, sdm.Energy, sdm.CurClubScore });
        Assert.True(sdm.CurClubLv > 1);
        Assert.Contains("Top/ClubInfo/LevelBar/Level/TxtLevel: \"" + sdm.CurClubLv + "\"", screen);
    }
}
