/*
 * Checks LanguageManager: lookups and formatting in English and Chinese, that the chosen language
 * is kept in the data folder for the next run, and that every key the source code or the tables
 * name has a text in both languages. Each "run" points BOXINGCLUB_DATA at a folder and clears the
 * private singleton so the next Instance starts as on a new launch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// A new, unique temp folder per call, so one run never sees a language saved by another.
    /// </summary>
    static string NewDataDir() { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "boxingclub-lang-" + Guid.NewGuid().ToString("N"))).FullName; }

    // A new run: the data folder given, and no LanguageManager yet in the process.
    static LanguageManager NextRun(string dataDir)
    {
        Environment.SetEnvironmentVariable("BOXINGCLUB_DATA", dataDir);
        // Clears the private static instance through reflection; the next Instance access builds a
        // manager from the data folder just set.
        typeof(LanguageManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return LanguageManager.Instance;
    }

    [Fact]
    public void KeyReadsInEachLanguageAndFormatsItsArguments()
    {
        LanguageManager lm = NextRun(NewDataDir());
        Assert.Equal("Settings", lm.GetValue(1018001));
        // The two arguments fill the template's placeholders in order.
        Assert.Equal("You got MONEY x800!", lm.GetValueToFormat((int)AllDefine.SystemLanguageModel.String_GetItemDesNoCount, "MONEY", "800"));
        lm.ChangeLanguageType(LanguageType.Chinese);
        Assert.Equal("设置", lm.GetValue(1018001));
        Assert.Equal("250/500", lm.GetValueToFormat(3001005, new string[] { "250", "500" }));
    }

    [Fact]
    public void ChosenLanguageIsKeptForTheNextRun()
    {
        string dir = NewDataDir();
        NextRun(dir).ChangeLanguageType(LanguageType.Chinese);
        // A different, empty folder starts in English, so the Chinese choice lives only in the
        // folder it was made in.
        Assert.Equal(LanguageType.English, NextRun(NewDataDir()).CurLanguageType);
        LanguageManager next = NextRun(dir);
        Assert.Equal(LanguageType.Chinese, next.CurLanguageType);
        // The kept language is used for lookups at once, not only reported.
        Assert.Equal("语言", next.GetValue(1018004));
    }

    [Fact]
    public void ShortageTipsNameTheResourceTheirVideoRewardLooksFor()
    {
        LanguageManager lm = NextRun(NewDataDir());
        foreach (LanguageType type in new[] { LanguageType.English, LanguageType.Chinese })
        {
            lm.ChangeLanguageType(type);
            // Each tip must name its resource in either language.
            Assert.Matches("ENERGY|能量", lm.GetValue((int)AllDefine.SystemLanguageModel.String_NoticeNoEnoughTitle));
            Assert.Matches("MONEY|金钱", lm.GetValue((int)AllDefine.SystemLanguageModel.String_NoticeMoneyNoEnoughTitle));
            Assert.Matches("MONEY|金钱", lm.GetValue((int)AllDefine.SystemLanguageModel.String_MoneyNoEnoungh));
        }
    }

    [Fact]
    public void EveryKeyTheCodeNamesIsInBothLanguages()
    {
        string src = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(src, "src", "Game.csproj"))) src = Path.GetDirectoryName(src);
        string code = string.Concat(Directory.GetFiles(Path.Combine(src, "src"), "*.cs").Select(File.ReadAllText));
        // Collects every numeric key passed as a literal to GetValue or GetValueToFormat.
        HashSet<int> keys = new HashSet<int>(Regex.Matches(code, @"GetValue(?:ToFormat)?\((\d+)").Select(m => int.Parse(m.Groups[1].Value)));
        foreach (Match m in Regex.Matches(code, @"SystemLanguageModel\.(\w+)"))
            keys.Add((int)Enum.Parse<AllDefine.SystemLanguageModel>(m.Groups[1].Value));
        ContentManager cm = ContentManager.Instance;
        // Adds the name and title ids held by the item, glove, shorts, club and recharge tables.
        keys.UnionWith(cm.DicItemContents.Values.Select(c => c.NameId).Concat(cm.DicGlovesContents.Values.Select(c => c.NameId))
            .Concat(cm.DicShortsContents.Values.Select(c => c.NameId)).Concat(cm.DicClubContents.Values.Select(c => c.NameId))
            .Concat(cm.DicRechargeListContents.Values.Select(c => c.TitleId)));
        // A floor on the key count catches a scan that silently found almost nothing.
        Assert.True(keys.Count > 150);
        LanguageManager lm = NextRun(NewDataDir());
        foreach (LanguageType type in new[] { LanguageType.English, LanguageType.Chinese })
        {
            lm.ChangeLanguageType(type);
            // A key fails if its text is empty or if the lookup throws.
            Assert.Empty(keys.Where(k => { try { return lm.GetValue(k) == string.Empty; } catch (Exception) { return true; } }));
        }
    }
}
