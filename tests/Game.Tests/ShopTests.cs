/*
 * Drives the shop from Game1 through a hosted session. AtGame1 starts a session with an optional
 * bill address, presses start and waits into scene 1. Buy opens the shop, presses a pack's buy
 * button and confirms the yes/no dialog. The tests check the listed packs, check that an unpaid
 * store answer keeps the coins, check that a paid answer adds the pack and reports the bill, and
 * check that running out of coins shows the recharge board.
 */
using System.Collections.Generic;
using Xunit;

// The shop from the host, with the Android SM store, which answers unpaid unless a test says paid, and the recharge board.
public class ShopTests
{
    static HostSession AtGame1(string bill = null)
    {
        var host = new HostSession(null, 0, bill);
        host.Run("wait 7", "click StarGame_Button", "wait 3", "scene 1", "frames 2");
        return host;
    }

    static void Buy(HostSession host, string pack)
    {
        host.Run("click Shop_Button", "click " + pack + "/BuyButton");
        // The dialog's question must show before Yes is pressed, and one frame after Yes lets the
        // store's answer be handled.
        Assert.Contains("元充值么？", host.Run("show ShoptPanelForIOS/YesOrNoDialogPanel"));
        host.Run("click ShoptPanelForIOS/YesOrNoDialogPanel/Yes_Button", "frames 1");
    }

    [Fact]
    public void TheShopAndPlusButtonsShowTheSmPacksAndAnUnpaidAnswerAddsNoCoins()
    {
        var host = AtGame1();
        string shop = host.Run("click PlusButton", "show ShoptPanel");
        Assert.Contains("Title \"60金币\"", shop);
        Assert.Contains("Title \"600金币\"", shop);
        Assert.Contains("Price \"$20\"", shop);
        host.Run("click ShoptPanelForIOS/Close_Button");
        Assert.DoesNotContain("ShoptPanel", host.Run("show"));

        Buy(host, "BuyCoin2");
        // The store's call log shows that buying BuyCoin2 passed that pack's code to pay.
        Assert.Contains("pay(BID00000273)", (List<string>)host.Static("UnityEngine.AndroidStore", "Calls"));
        Assert.Contains("\"not paid\"", host.Run("show BoardMsgPos"));
        // With the unpaid answer, the score stays at the starting 100.
        Assert.Contains("score=100", host.Run("show MyScorePanel"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void APaidAnswerAddsThePackAndReportsTheBillWithTheSmPlatformWhoseAnswerIsTaken()
    {
        var server = new StandInServer();
        server.Start();
        // The server and the Android store are both set to answer paid, so the purchase completes
        // on both sides.
        server.BillAnswersPaid = true;
        var host = AtGame1("127.0.0.1:" + server.BillPort);
        host.SetStatic("UnityEngine.AndroidStore", "AnswerPaid", true);
        Buy(host, "BuyCoin1");
        // BuyCoin1 is the 60-coin pack: 100 + 60 = 160.
        Assert.Contains("score=160", host.Run("show MyScorePanel"));
        Assert.Contains("金币+60\"", host.Run("show BoardMsgPos"));

        // Key N opens the network panel, where the server's recharge reply is awaited.
        host.Run("key N");
        Assert.Contains("Received: {GAME_ACCEPT_RECHARGE_RESULT} = 1", host.Until("gui", "GAME_ACCEPT_RECHARGE_RESULT"));
        host.Run("frames 2");
        server.Stop();
        // The server is stopped before its bills are read; the first bill carries platform id 3.
        Assert.Equal(3, server.Bills[0].PlatformID);
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void FiringWithTooFewCoinsShowsTheRechargeBoardWhoseButtonOpensTheShop()
    {
        var host = AtGame1();
        // 100 shots spend the starting 100 coins and raise the achievement board; after it closes,
        // 10 shots spend the 10 coins it paid, and the next shot finds none.
        for (int i = 0; i < 100; i++) host.Run("click ShootButton");
        host.Run("click AchievementBoard/Close_Button");
        for (int i = 0; i < 10; i++) host.Run("click ShootButton");
        host.Run("click ShootButton");
        Assert.Contains("没有魔法金币又怎能和怪物大战？速度去买些吧！", host.Run("show RechargeBoard"));
        Assert.Contains("BuyCoin5", host.Run("click Recharge_Button", "show ShoptPanel"));
        // The recharge button both closes the board and opens the shop showing BuyCoin5.
        Assert.DoesNotContain("RechargeBoard", host.Run("show"));
        Assert.Empty(host.Errors);
    }
}
