/*
 * Drives the main menu of a founded club through HostCommands clicks, then checks money, energy,
 * unlock flags and on-screen buttons after video rewards and purchases. Each test starts from
 * Menu. Menu loads scene 0 with English text and the tutorial marked done, then runs the engine
 * for one second. Do fails the test unless every command's reply starts with "clicked". Purchases
 * go through IAPManager.instance. One test swaps in PaidIAPManager and puts the earlier store back
 * in a finally block, so later tests get the store they had before.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Ads and billing as the menus reach them, on the ad plug-in and billing stand-ins.
public class SdkTests
{
    // The tests' own store: it answers every purchase paid.
    class PaidIAPManager : IAPManager
    {
        /// <summary>
        /// Calls onSuccess at once with an item carrying only the requested id; onFail is never
        /// called.
        /// </summary>
        public override void BuyProductID(string productId, Action<IAPItem> onSuccess, Action onFail)
        {
            onSuccess(new IAPItem { productId = productId });
        }
    }

    // The main menu of a founded club, its tutorial done.
    static SaveDataManager Menu()
    {
        SaveDataManager sdm = SaveTests.Founded();
        LanguageManager.Instance.ChangeLanguageType(LanguageType.English);
        PlayerPrefsTools.SetIsCompleteGuide(true);
        Scenes.Register();
        SceneManager.LoadScene(0);
        // One second of engine time runs the loaded scene before the first click is sent.
        EngineHost.Run(1f);
        return sdm;
    }

    static void Do(params string[] lines)
    {
        // Stops at the first command whose reply does not start with "clicked", so later clicks
        // never run after a missed button.
        foreach (string line in lines) Assert.StartsWith("clicked", HostCommands.Run(line));
    }

    [Fact]
    public void VideoRewardPaysMoneyThenEnergyOnceADay()
    {
        SaveDataManager sdm = Menu();
        int money = sdm.Money, energy = sdm.Energy;
        Do("click BtnAddMoney", "click BtnWatchVideos");
        // Watching from the money dialog adds exactly 800.
        Assert.Equal(money + 800, sdm.Money);
        Do("click BtnOk", "click BtnAddEnergy", "click BtnWatchVideos");
        Assert.Equal(energy + 3, sdm.Energy);
        Assert.True(sdm.IsSameDayVideoAdAwardMoney && sdm.IsSameDayVideoAdAwardEnergy);
        // A second money video on the same day must not pay again: money stays at money + 800, not
        // money + 1600.
        Do("click BtnOk", "click BtnAddMoney", "click BtnWatchVideos");
        Assert.Equal(money + 800, sdm.Money);
    }

    [Fact]
    public void RechargeAnsweredUnpaidGrantsNothing()
    {
        SaveDataManager sdm = Menu();
        int money = sdm.Money, energy = sdm.Energy;
        Do("click BtnAddMoney", "click BtnRecharge",
            "click MoneyRechageItemContent/RechargeItem(Clone)[0]/BtnBuy", "click EneryRechageItemContent/RechargeItem(Clone)[0]/BtnBuy");
        // Both values are compared in one array, so a failure shows money and energy together.
        Assert.Equal(new[] { money, energy }, new[] { sdm.Money, sdm.Energy });
    }

    [Fact]
    public void NoAdsOfferAnsweredUnpaidStaysOpen()
    {
        SaveDataManager sdm = Menu();
        Do("click BtnNoAdv", "click BtnJoin");
        Assert.False(sdm.HasSuperPackageOrNoAdv);
        // Carriage returns are stripped so the newline in the match holds for either line ending.
        Assert.Contains("[Window/Content/BtnJoin]\n", HostCommands.Screen().Replace("\r", ""));
    }

    [Fact]
    public void VideoUnlocksTheGiftGloveAndShorts()
    {
        SaveDataManager sdm = Menu();
        // Entry [1] of the list must be the item with id 1002, which BtnYes is expected to unlock.
        Do("click BtnGloves", "click GlovesItem(Clone)[1]/BtnChoose", "click BtnYes");
        Assert.True(sdm.FindJsonGloveInfo(1002).IsUnlock);
        Do("click BtnShort", "click ShortsItem(Clone)[1]/BtnChoose", "click BtnYes");
        Assert.True(sdm.FindJsonShortInfo(1002).IsUnlock);
    }

    // The ×5 video: offered until three are taken on one day; its handler runs once the video is watched.
    [Fact]
    public void FiveTimesVideoIsOfferedUpToThreeADay()
    {
        SaveDataManager sdm = Menu();
        int paid = 0;
        // The success callback counts how often the reward handler runs.
        BonusDialog.Instance.ShowBonusGetItemTips(1001, 100, null, () => paid++);
        Do("click BtnWatchVideos");
        Assert.Equal(1, paid);
        Assert.Contains("BtnWatchVideos] (not interactable)", HostCommands.Screen());
        // Three recorded doubles plus a refresh of the record time reach the day's limit, so the
        // reopened dialog must still show the button disabled.
        for (int i = 0; i < 3; i++) sdm.AddRewardDoubleTime();
        sdm.RefreshRewardDoubleRecordTime();
        BonusDialog.Instance.Hide();
        BonusDialog.Instance.ShowBonusGetItemTips(1001, 100);
        Assert.Contains("BtnWatchVideos] (not interactable)", HostCommands.Screen());
    }

    [Fact]
    public void PaidPurchaseGrantsEachGoodsType()
    {
        SaveDataManager sdm = Menu();
        IAPManager unpaid = IAPManager.instance;
        IAPManager.instance = new PaidIAPManager();
        try
        {
            var contents = ContentManager.Instance.DicAlneNorPayProductContents.Values;
            var seen = new HashSet<GoodsType>();
            foreach (AlneNorPayProductContent c in contents)
            {
                int money = sdm.Money, energy = sdm.Energy;
                // Buys each product by its id, so every GoodsType present in the contents goes
                // through the paid path.
                AlneNorAdManager.Instance.InPurchasing(c.Id);
                seen.Add(c.GoodsType);
                if (c.GoodsType == GoodsType.AddMoney) Assert.Equal(money + c.Count, sdm.Money);
                if (c.GoodsType == GoodsType.AddEnergy) Assert.Equal(energy + c.Count, sdm.Energy);
                if (c.GoodsType == GoodsType.ActiveVip) Assert.Equal(new[] { money + 10000, energy + 10 }, new[] { sdm.Money, sdm.Energy });
                if (c.GoodsType == GoodsType.ActiveVip || c.GoodsType == GoodsType.RemoveAdv) Assert.True(sdm.HasSuperPackageOrNoAdv);
            }
            // All four goods types asserted above must appear among the product contents.
            Assert.Equal(4, seen.Count);
        }
        finally { IAPManager.instance = unpaid; }
        // With the store restored, one more engine second runs the menu; after that the no-ads
        // button must no longer be listed.
        EngineHost.Run(1f);
        Assert.DoesNotContain("BtnNoAdv", HostCommands.Screen());
    }
}
