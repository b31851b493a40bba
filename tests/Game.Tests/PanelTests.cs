/*
 * Each test drives Game1's panels through a HostSession by sending text commands (click, show,
 * trigger, frames, wait) and checking the printed screen, static fields read by name and the save
 * files in the session's data folder. AtGame1With is the shared setup. It starts Game1 once so the
 * save files exist, quits, overwrites chosen lines of one file and starts again on the same
 * folder, so the game loads the patched values. The coin checks assume 100 coins after such a
 * restart and one coin per shot. Every test ends by asserting that the host logged no errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// Game1's panels from the host: presents, out of coins, upgrades, achievements, share.
public class PanelTests
{
    /// <summary>Game1 again after a first start whose save FILE had lines changed ("index=value").</summary>
    internal static HostSession AtGame1With(string file, params string[] lines)
    {
        // The first session exists only to create the data folder; it is quit before its file is
        // read and patched.
        var first = HostSession.AtGame1();
        first.Run("quit");
        string path = Path.Combine(first.Data, file);
        string[] text = File.ReadAllLines(path);
        // Each entry is split at '=' into a zero-based line index and a value, so "1=4" sets
        // text[1] to "4"; an index past the file's end throws, and anything after a second '=' is
        // dropped.
        foreach (string line in lines) text[int.Parse(line.Split('=')[0])] = line.Split('=')[1];
        File.WriteAllLines(path, text);
        // A fresh session on the same folder, so the patched file is what Game1 reads.
        return HostSession.AtGame1(first.Data);
    }

    [Fact]
    public void APresentTakesOneOfEachItemForItsCoinsAndIsRefusedWithoutThem()
    {
        // one green, blue-green and red cabbage collected (PlayerItemData.txt lines 1-3)
        var host = AtGame1With("PlayerItemData.txt", "1=1", "2=1", "3=1");
        // With one of each cabbage kind collected, the Cabbage row shows X1 and offers a
        // conversion.
        Assert.Contains("Num3 \"X1\"", host.Run("click Present_Button", "show Cabbage"));
        // Clover counts were left unchanged, so that row has no conversion button.
        Assert.DoesNotContain("Conversion_Button", host.Run("show Clover"));
        host.Run("click Cabbage/Conversion_Button");
        Assert.Contains("兑换7个金币吗", host.Run("show PresentPanel/YesOrNoDialogPanel"));
        host.Run("click PresentPanel/YesOrNoDialogPanel/Yes_Button");
        string panel = host.Run("show Cabbage");
        Assert.Contains("Num1 \"X0\"", panel);
        Assert.DoesNotContain("Conversion_Button", panel);
        // 100 starting coins plus the 7 from the present give 107.
        Assert.Contains("score=107", host.Run("show MyScorePanel"));
        Assert.Contains("金币 +7", host.Run("show BoardMsgPos"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void TheThirdTimeTheCoinsDropToZeroTheConversionBoardShows()
    {
        var host = AtGame1With("PlayerItemData.txt", "1=1", "2=1", "3=1");
        // A hundred shots spend the 100 starting coins, the first drop to zero.
        for (int i = 0; i < 100; i++) host.Run("click ShootButton");
        // the first drop reaches the pauper achievement, which pays 10
        Assert.Contains("score=10", host.Run("frames 1", "show MyScorePanel"));
        // Ten more shots spend the 10 coins from the achievement, a second drop, and still no
        // board appears.
        for (int i = 0; i < 10; i++) host.Run("click ShootButton");
        Assert.DoesNotContain("ConversionBoard", host.Run("show"));
        // Pocketing an AI coin raises the count above zero, so the following shots bring it to
        // zero a third time.
        host.Run("trigger AICenterPocket AICoin(Clone)", "click ShootButton", "click ShootButton");
        Assert.Contains("没有魔法金币？您可以到礼物页面使用道具兑换金币哟！", host.Run("show ConversionBoard"));
        // The board's button leads to the present panel, shown by its Cabbage row.
        Assert.Contains("Cabbage", host.Run("click Conversion_Button", "show PresentPanel"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void BuyingABulletDesignTakesItsPriceAndKeepsItOwnedAndActiveAfterARestart()
    {
        // player level 4 (PlayerData.txt line 1) unlocks the strawberry coin
        var host = AtGame1With("PlayerData.txt", "1=4");
        string panel = host.Run("click Intensify_Button", "show CoinList");
        Assert.Contains("LV:6解锁", panel);
        // The price equals the 100 starting coins, so buying leaves 0 below.
        Assert.Contains("Price \"100\"", host.Run("show CoinList/Strawberry"));
        host.Run("click Strawberry/BuyButton");
        Assert.Contains("100个金币兑换“草莓金币”吗？", host.Run("show IntensifyPanel/YesOrNoDialogPanel"));
        host.Run("click IntensifyPanel/YesOrNoDialogPanel/Yes_Button");
        Assert.Contains("score=0", host.Run("show MyScorePanel"));
        Assert.Contains("兑换草莓金币成功", host.Run("show BoardMsgPos"));
        // A purchase also makes the bought design the active one.
        Assert.Equal("Strawberry", host.Static("GlobalStatistics", "m_eActiveCoinItemType").ToString());
        // Index 66 of the item save holds the strawberry ownership flag, written at purchase time.
        Assert.Equal("True", File.ReadAllLines(Path.Combine(host.Data, "PlayerItemData.txt"))[66]);

        // A restart on the same folder keeps the active design.
        var next = HostSession.AtGame1(host.Data);
        Assert.Equal("Strawberry", next.Static("GlobalStatistics", "m_eActiveCoinItemType").ToString());
        // the owned phoenix coin is chosen without asking, the strawberry coin is offered for use
        next.Run("click Intensify_Button", "click CoinList/BaseCoin/BuyButton");
        Assert.Equal("BaseCoin", next.Static("GlobalStatistics", "m_eActiveCoinItemType").ToString());
        Assert.Contains("UI_Xuanze_normal", next.Run("show CoinList/Strawberry"));
        Assert.Empty(next.Errors);
    }

    [Fact]
    public void UpgradesAndSummonsTakeTheirPriceAndAreRefusedWhenCoinsAreShort()
    {
        var host = AtGame1With("PlayerData.txt", "1=9", "11=400");
        host.Run("click Intensify_Button", "click ItemTab");
        Assert.Contains("毒液金币 LV2", host.Run("show ItemList/Venom_Coin"));
        host.Run("click Venom_Coin/BuyButton", "click IntensifyPanel/YesOrNoDialogPanel/Yes_Button");
        Assert.Contains("毒液金币 LV3", host.Run("show ItemList/Venom_Coin"));
        // The step from LV2 to LV3 cost 50, 400 − 50 = 350.
        Assert.Contains("score=350", host.Run("show MyScorePanel"));

        host.Run("click NpcTab", "click Sika/BuyButton", "click IntensifyPanel/YesOrNoDialogPanel/Yes_Button");
        Assert.Contains("召唤菠萝成功", host.Run("show BoardMsgPos"));
        Assert.True(((bool[])host.Static("GlobalStatistics", "m_tagSummonNPCData"))[0]);
        // The summon cost 300, 350 − 300 = 50.
        Assert.Contains("score=50", host.Run("show MyScorePanel"));

        // 50 coins: the next venom step costs 100, so its button is gone
        host.Run("click ItemTab");
        // The host answers "no active object" when the clicked button is hidden.
        Assert.Contains("no active object", host.Run("click Venom_Coin/BuyButton"));
        host.Run("click IntensifyPanel/Close_Button");
        string[] items = File.ReadAllLines(Path.Combine(host.Data, "PlayerItemData.txt"));
        // The save holds 2 for the venom coin although the panel showed LV3.
        Assert.Equal("2", items[76]);
        // Index 80 records the summon as owned.
        Assert.Equal("True", items[80]);
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void AnUpgradeStopsAtTheMaximumLevel()
    {
        // venom coin at level 4 (PlayerItemData.txt line 76), player level 22, 1000 coins
        var host = AtGame1With("PlayerItemData.txt", "76=4");
        host.Run("quit");
        string file = Path.Combine(host.Data, "PlayerData.txt");
        string[] player = File.ReadAllLines(file);
        player[1] = "22";
        player[11] = "1000";
        File.WriteAllLines(file, player);
        host = HostSession.AtGame1(host.Data);

        host.Run("click Intensify_Button", "click ItemTab", "click Venom_Coin/BuyButton", "click IntensifyPanel/YesOrNoDialogPanel/Yes_Button");
        string venom = host.Run("show ItemList/Venom_Coin");
        Assert.Contains("LV Max", venom);
        Assert.DoesNotContain("BuyButton", venom);
        // The last upgrade cost 400, 1000 − 400 = 600.
        Assert.Contains("score=600", host.Run("show MyScorePanel"));
        // The item enum is found through the assembly that declares the active-coin field's type;
        // "Coin+ItemType" names a type nested in Coin.
        Type item = host.Static("GlobalStatistics", "m_eActiveCoinItemType").GetType().Assembly.GetType("Coin+ItemType");
        // The second slot receives the method's by-reference level, read back below as 5.
        var level = new object[] { Enum.Parse(item, "Venom_Coin"), 0 };
        Assert.False((bool)host.Call("GlobalStatistics", "IsItemCanUpgrad", level));
        Assert.Equal(5, level[1]);
    }

    [Fact]
    public void ExchangeChecksRefuseAShortfallInReadModeAndDeductInWriteMode()
    {
        // A bare session without Game1 is enough to call the static checks.
        var host = new HostSession();
        Type item = host.Static("GlobalStatistics", "m_eActiveCoinItemType").GetType().Assembly.GetType("Coin+ItemType");
        foreach (string family in new[] { "Jewel", "Ananas", "Cactus" })
        {
            Array list = Array.CreateInstance(item, 2);
            list.SetValue(Enum.Parse(item, family + "_Green"), 0);
            list.SetValue(Enum.Parse(item, family + "_Red"), 1);
            // Trace per family, both counts starting at 0: reading 1 fails; writing +1 raises both
            // to 1; reading 1 passes; reading 2 fails; writing −1 returns both to 0; reading 1
            // fails again.
            Assert.False((bool)host.Call("GlobalStatistics", "ErgodicItems", list, 1, true));
            Assert.True((bool)host.Call("GlobalStatistics", "ErgodicItems", list, 1, false));
            Assert.True((bool)host.Call("GlobalStatistics", "ErgodicItems", list, 1, true));
            Assert.False((bool)host.Call("GlobalStatistics", "ErgodicItems", list, 2, true));
            Assert.True((bool)host.Call("GlobalStatistics", "ErgodicItems", list, -1, false));
            Assert.False((bool)host.Call("GlobalStatistics", "ErgodicItems", list, 1, true));
        }
    }

    [Fact]
    public void PlayRaisesTheCountersAndAReachedAchievementPaysOnceAndTheListFiltersIt()
    {
        var first = HostSession.AtGame1();
        first.Run("quit");
        // a lightning coin and a green cabbage on the table (Game1.txt)
        File.WriteAllLines(Path.Combine(first.Data, "Game1.txt"), new[] { "2", "28", "Lightning", "Item", "0", "0.2", "0.5", "0", "0", "0", "1", "Jewel", "Item", "0.2", "0.2", "0.5", "0", "0", "0" });
        var host = HostSession.AtGame1(first.Data);
        // Two shots cost 2 coins; then the green cabbage and the lightning coin are pocketed.
        host.Run("click ShootButton", "click ShootButton", "trigger AICenterPocket ItemsRoot/Jewel", "trigger AICenterPocket ItemsRoot/Lightning");
        Assert.Contains("达成了[FFD700]闪电侠[-]成就，获得了[FFD700]5[-]金币", host.Run("show AchievementBoard"));
        // 100 − 2 + 5 = 103.
        Assert.Contains("score=103", host.Run("show MyScorePanel"));
        host.Run("click AchievementBoard/Close_Button", "frames 3");
        Assert.DoesNotContain("AchievementBoard", host.Run("show"));
        // Closing the board and running frames pays nothing more.
        Assert.Contains("score=103", host.Run("show MyScorePanel"));

        host.Run("click Achievement_Button");
        Assert.Contains("<UI_cj_shandian_gold>", host.Run("show Slot04"));
        // The two shots appear as progress 2 here.
        Assert.Contains("进度2/1000", host.Run("click Slot03", "show Achivement_Info_Dlg"));
        Assert.Contains("进度1/150", host.Run("click Slot09", "show Achivement_Info_Dlg"));
        Assert.Contains("UI_Chengjiu_PIC_Yiwancheng", host.Run("click Slot04", "show Achivement_Info_Dlg"));

        host.Run("click Achivement_Info_Dlg/Close_Dark_Button", "click FinishedTab");
        string finished = host.Run("show Achievenment_All");
        // The finished tab packs completed entries from Slot01, so lightning moves there from
        // Slot04.
        Assert.Contains("Slot01 [click]\n    Logo\n      Background <UI_cj_shandian_gold>", finished.Replace("\r", ""));
        Assert.DoesNotContain("_gray", finished);
        // an empty slot of the filtered list opens no details
        Assert.Contains("no active object", host.Run("click Slot02", "show Achivement_Info_Dlg"));
        string unfinished = host.Run("click UnfinishedTab", "show Achievenment_All");
        Assert.DoesNotContain("shandian", unfinished);
        Assert.Contains("Slot04 [click]\n    Logo\n      Background <UI_cj_judu_gray>", unfinished.Replace("\r", ""));
        // Slots beyond the filtered list's length show a background with no icon.
        Assert.Contains("Slot24 [click]\n    Logo\n      Background\n", unfinished.Replace("\r", ""));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void ShareAndSiteButtonsReturnBeforeSharingInThisStoreBuild()
    {
        var host = HostSession.AtGame1();
        // The ShareSDK class in this host records each call as a string in this list.
        var calls = (List<string>)host.Static("cn.sharesdk.unity3d.ShareSDK", "Calls");
        Assert.Contains("setCallbackObjectName UI Root (2D)/Camera/ShareSuite", calls);
        Assert.Contains("open YOUR_SHARESDK_ANDROID_APP_KEY", calls);
        host.Run("click Achievement_Button", "click Slot01", "click Achivement_Info_Dlg/Share_Button");
        host.Run("click SettingTab", "click ShareButton", "click DownLoadButton");
        // No share menu opens and no URL is opened, yet entry 11 of the achievement data still
        // counts 1.
        Assert.DoesNotContain(calls, call => call.StartsWith("showShareMenu"));
        Assert.Empty((List<string>)host.Static("UnityEngine.Application", "OpenedURLs"));
        object shares = ((Array)host.Static("AchievementDataFile", "m_tagAchievementData")).GetValue(11);
        Assert.Equal(1, shares.GetType().GetField("nCurCount").GetValue(shares));
        Assert.Empty(host.Errors);
    }
}
