/*
 * Checks the CSV tables behind ContentManager: that every dictionary loads and holds the ids the
 * code uses, that the reader splits quoted cells correctly, that decimals parse the same under any
 * culture, and that bad tables or lookups fail loudly. The private generic loader is reached by
 * reflection. Some tests write small tables under Resources/TestData next to the test binaries and
 * load them by a path relative to Resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using StarSharp;
using UnityEngine;
using Xunit;

public class DataTests
{
    static object LoadData<T>(string path)
    {
        // Calls ContentManager's private static LoadData<T> with T bound at run time; anything it
        // throws arrives wrapped in a TargetInvocationException, which is why the failure test
        // unwraps InnerException.
        return typeof(ContentManager).GetMethod("LoadData", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(typeof(T)).Invoke(null, new object[] { path });
    }

    [Fact]
    public void EveryTableLoadsWithTheIdsTheCodeNames()
    {
        EngineHost.Reset();
        ContentManager cm = ContentManager.Instance;
        // Reads every public property whose name starts with "Dic" as a collection; 22 are
        // expected, and each must be non-empty.
        ICollection[] tables = typeof(ContentManager).GetProperties().Where(p => p.Name.StartsWith("Dic")).Select(p => (ICollection)p.GetValue(cm)).ToArray();
        Assert.Equal(22, tables.Length);
        Assert.All(tables, t => Assert.NotEmpty(t));
        // FindContent throws on an unknown id (see the last test), so calling it without an assert
        // is itself the check that each id exists.
        foreach (int id in GameConfig.VIP_BOXER_ACTIVATE_ID)
            cm.FindContent(id, cm.DicBoxerContents);
        Assert.Equal(new[] { 2001001, 2001002 }, new[] { cm.FindContent(1001, cm.DicItemContents).NameId, cm.FindContent(1002, cm.DicItemContents).NameId });
        Assert.Equal(UnlockCondition.GiftBag, cm.FindContent(1002, cm.DicGlovesContents).UnlockCondition);
        Assert.Equal(UnlockCondition.GiftBag, cm.FindContent(1002, cm.DicShortsContents).UnlockCondition);
        cm.FindContent(GameConfig.GUIDE_ENEMY_AI_ID, cm.DicEnemyAiContents);
        cm.FindContent(GameConfig.GUIDE_ENEMY_PROPERTY_ID, cm.DicEnemyPropertyContenets);
        Assert.Equal(GoodsType.RemoveAdv, cm.FindContent(GameConfig.ALNENOR_NOADV_ACTIVE_ID, cm.DicAlneNorPayProductContents).GoodsType);
        // a quoted cell holding a comma, and the columns after it still in place
        AlneNorPayProductContent package = cm.FindContent(GameConfig.ALNENOR_SUPER_PACKAGE_ACTIVE_ID, cm.DicAlneNorPayProductContents);
        Assert.Equal("No ads, 10 energy and 10000 money", package.ProductDes);
        Assert.Equal(GoodsType.ActiveVip, package.GoodsType);
        RankScoreAwardContent award = cm.FindContent(1001, cm.DicRankScoreAwardContents);
        Assert.Equal(new[] { 1001, 1002 }, award.ListAwardId);
        // The award's colour cell must arrive as RGBA components 0.4, 0.8, 1, 1.
        Assert.Equal(new Color(0.4f, 0.8f, 1f, 1f), award.EffectColor);
        // Each recharge entry must point at a pay product that exists.
        foreach (RechargeListContent r in cm.DicRechargeListContents.Values)
            cm.FindContent(r.AlneNorPayProductId, cm.DicAlneNorPayProductContents);
    }

    [Fact]
    public void HeaderIsSkippedAndQuotedCellsKeepCommasQuotesAndLineBreaks()
    {
        // A header row, a quoted cell with a comma, doubled quotes and a bare LF inside it, an
        // empty CRLF line, and a last row with no line ending.
        byte[] csv = Encoding.UTF8.GetBytes("Id,Des,NameId\r\n1001,\"Money, \"\"gold\"\"\nand more\",2001001\r\n\r\n1002,Energy,2001002");
        // The 1 is the number of leading rows to skip, so the header row is not returned.
        DataTable table = CsvFileReader.ReadAll(new MemoryStream(csv), Encoding.UTF8, 1);
        // The empty line yields no row, leaving two.
        Assert.Equal(2, table.rows.Count);
        // Inside the quotes the doubled quotes collapse to one and the comma and LF stay part of
        // the cell.
        Assert.Equal(new[] { "1001", "Money, \"gold\"\nand more", "2001001" }, table.rows[0]);
        Assert.Equal(new[] { "1002", "Energy", "2001002" }, table.rows[1]);
    }

    [Fact]
    public void DecimalCellsReadWithAPointUnderACommaCulture()
    {
        string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "TestData");
        Directory.CreateDirectory(dir);
        // Minimal one-row tables, each with one decimal cell (Volume 0.5, OriginalSpeed 1.5),
        // written where LoadData looks for TestData.
        File.WriteAllText(Path.Combine(dir, "Sounds.csv"), "Id,Name,AudioPath,SoundType,IsPlayAwake,IsLoop,Volume\n1001001,a,Sounds/UI/BtnClick,1,0,0,0.5\n");
        File.WriteAllText(Path.Combine(dir, "AnimationsDataConfig.csv"), "Id,IncludeId,AnimationType,ClipName,AnimationPath,WrapMode,OriginalSpeed,IsAutoPlay\n1001,1,10005,Idle,Animations/Boxer,2,1.5,1\n");
        CultureInfo culture = CultureInfo.CurrentCulture;
        // A culture where "," is the decimal separator and "." the group separator; parsing "0.5"
        // with it would not give 0.5, so passing values show the loader parses independently of
        // CurrentCulture.
        CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        try
        {
            Assert.Equal(0.5f, ((Dictionary<int, SoundContent>)LoadData<SoundContent>("TestData/Sounds"))[1001001].Volume);
            Assert.Equal(1.5f, ((Dictionary<int, AnimationDataConfigContent>)LoadData<AnimationDataConfigContent>("TestData/AnimationsDataConfig"))[1001].OriginalSpeed);
            // The shipped pay-product table is checked the same way, with a double price.
            Assert.Equal(1.99, ((Dictionary<int, AlneNorPayProductContent>)LoadData<AlneNorPayProductContent>("Data/AlneNorPayProduct"))[1001].Price);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void AMissingTableARepeatedIdAndAnUnknownIdFail()
    {
        Exception missing = Assert.Throws<TargetInvocationException>(() => LoadData<ItemContent>("Data/NoSuchTable")).InnerException;
        // The message must name the full resource path that was looked for.
        Assert.Contains("Resources/Data/NoSuchTable", missing.Message);
        string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "TestData");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "Repeated.csv"), "Id,Des,IconPath,NameId\n1001,a,b,1\n1001,c,d,2\n");
        // Two rows with Id 1001 must raise an ArgumentException, the type a dictionary gives for a
        // duplicate key.
        Assert.IsType<ArgumentException>(Assert.Throws<TargetInvocationException>(() => LoadData<ItemContent>("TestData/Repeated")).InnerException);
        ContentManager cm = ContentManager.Instance;
        // An unknown id throws a plain Exception whose message names the id.
        Assert.Contains("9999", Assert.Throws<Exception>(() => cm.FindContent(9999, cm.DicBoxerContents)).Message);
    }
}
