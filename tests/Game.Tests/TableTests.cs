/*
 * Plays Game1's table through HostSession.AtGame1 and reads its state from the show output. Shots
 * spend coins and put AICoin clones on ItemsRoot. Trigger commands drop named items into pocket
 * colliders, and move commands push items off the table, which feeds the luck pool shown on two
 * panels. Some tests quit, or start a second session on the first one's data directory, so
 * restored state comes only from the save files.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Game1's table from the host: fire, pockets, jackpot, pusher, save and restore, overlays.
public class TableTests
{
    /// <summary>
    /// Regex.Escape makes the parentheses in names such as "AICoin(Clone)" literal; the result
    /// counts non-overlapping matches.
    /// </summary>
    static int Count(string text, string what) { return Regex.Matches(text, Regex.Escape(what)).Count; }

    [Fact]
    public void FiringTakesACoinAndLaunchesItOntoTheTable()
    {
        var host = HostSession.AtGame1();
        Assert.Contains("score=100", host.Run("show MyScorePanel"));
        host.Run("click ShootButton");
        Assert.Contains("score=99", host.Run("show MyScorePanel"));
        Assert.Contains("AICoin(Clone)", host.Run("show ItemsRoot"));
    }

    [Fact]
    public void FiringWithNoCoinsShowsTheRechargeBoardAndTakesNothing()
    {
        var host = HostSession.AtGame1();
        // the first drop to zero reaches the pauper achievement, which pays 10
        for (int i = 0; i < 110; i++) host.Run("click ShootButton");
        // 100 shots spend the starting 100 coins, the achievement adds 10, and 10 more shots spend
        // those, so the 110th shot reaches zero with no board; the 111th shows the board and
        // launches nothing, leaving 110 coins.
        Assert.DoesNotContain("RechargeBoard", host.Run("show"));
        host.Run("click ShootButton");
        string screen = host.Run("show");
        Assert.Contains("MyScorePanel score=0", screen);
        Assert.Contains("RechargeBoard", screen);
        Assert.Equal(110, Count(screen, "AICoin(Clone)"));
    }

    [Fact]
    public void PocketsPayByTheirPowerAndCoinsFallingOffFeedThePool()
    {
        var host = HostSession.AtGame1();
        host.Run("click ShootButton", "click ShootButton", "click ShootButton");
        // Three shots leave 97 coins; these two pockets together pay back 3, which brings the
        // score to 100.
        host.Run("trigger AICenterPocket AICoin(Clone)", "trigger AILeftPocke AICoin(Clone)#2");
        Assert.Contains("score=100", host.Run("show MyScorePanel"));
        // The first coin is already pocketed, so triggering it again pays nothing.
        host.Run("trigger AICenterPocket AICoin(Clone)");
        Assert.Contains("score=100", host.Run("show MyScorePanel"));

        Assert.Contains("luckScorePanel score=500", host.Run("show AS_Caijinchi_1"));
        Assert.Contains("luckScorePanel score=500", host.Run("show LuckPoolBoard"));
        // After three moves down to y = -3, both panels read 501, one more than the starting pool
        // of 500.
        for (int i = 1; i <= 3; i++) host.Run("move Item_Base_Coin(Clone) 0 -3 0");
        Assert.Contains("score=501", host.Run("show AS_Caijinchi_1"));
        Assert.Contains("score=501", host.Run("show LuckPoolBoard"));
    }

    [Fact]
    public void ADigitPanelShowsATimeOfManyDigitsAndWithoutTheCountUpARaiseAtOnce()
    {
        var host = HostSession.AtGame1();
        // the coin panel has no count-up animation
        host.Send("MyScorePanel", "UIScore", "SetTimeScore", 1234, false);
        Assert.Contains("score=1234", host.Run("show MyScorePanel"));
        // So the target given to SetToScoreText is the shown text at once, with no frames run
        // between.
        host.Send("MyScorePanel", "UIScore", "SetToScoreText", 2345);
        Assert.Contains("score=2345", host.Run("show MyScorePanel"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void TheReturnPocketPutsAnItemBackAtTheAnchorOfItsBandAndLeavesAPocketedCoin()
    {
        var host = HostSession.AtGame1();
        host.Run("click ShootButton", "click ShootButton", "click ShootButton");
        // Coins moved to x 0.6 and x 2 return to their band's anchor at (0.5, 0.2, 0.9) and (-1.0,
        // 0.2, 0.9); the third was pocketed first, so it stays where it was moved.
        host.Run("move AICoin(Clone) 0.6 -0.5 1.2", "trigger AIReturnPocket AICoin(Clone)");
        host.Run("move AICoin(Clone)#2 2 -0.5 1.2", "trigger AIReturnPocket AICoin(Clone)#2");
        host.Run("trigger AICenterPocket AICoin(Clone)#3", "move AICoin(Clone)#3 0.6 -0.5 1.2", "trigger AIReturnPocket AICoin(Clone)#3");
        string table = host.Run("show ItemsRoot");
        Assert.Contains("AICoin(Clone) @(0.5, 0.2, 0.9)", table);
        Assert.Contains("AICoin(Clone) @(-1.0, 0.2, 0.9)", table);
        Assert.Contains("AICoin(Clone) @(0.6, -0.5, 1.2)", table);
        // The returned coin's Rigidbody velocity is cleared to zero.
        Assert.Equal("(0.0, 0.0, 0.0)", host.Field("AICoin(Clone)", "UnityEngine.Rigidbody", "velocity"));
    }

    [Fact]
    public void APayoutLargerThanThePoolIsRefused()
    {
        var host = HostSession.AtGame1();
        // -501 would take more than the 500 pool and is refused; -100 succeeds, and one frame
        // later the panel shows 400.
        Assert.False((bool)host.Call("GlobalClass", "AddPoolPoint", -501));
        Assert.True((bool)host.Call("GlobalClass", "AddPoolPoint", -100));
        host.Run("frames 1");
        Assert.Contains("score=400", host.Run("show AS_Caijinchi_1"));
    }

    [Fact]
    public void ThePusherMovesAndABonusLightsItsLamps()
    {
        var host = HostSession.AtGame1();
        // Quitting ends the first session so that its Game1.txt can be rewritten; the hand-written
        // file puts an item named Bonus on the table for the next start.
        host.Run("quit");
        File.WriteAllLines(Path.Combine(host.Data, "Game1.txt"), new[] { "1", "39", "Bonus", "Item", "0", "0.2", "0.5", "0", "0", "0" });
        host = HostSession.AtGame1(host.Data);
        string before = host.Run("show PushMachine");
        // At start all five lamps are off, and half a second later the pusher's output differs
        // because it moves.
        Assert.Equal(5, Count(before, "(off)"));
        Assert.NotEqual(before, host.Run("wait 0.5", "show PushMachine"));
        // Carriage returns are stripped so the "Light1\n" match holds with either line ending.
        Assert.Contains("Light1\n", host.Run("trigger AICenterPocket Bonus", "show PushMachine").Replace("\r", ""));
    }

    [Fact]
    public void EscapeSavesAndTheNextStartRestoresCoinsPoolAndTable()
    {
        var host = HostSession.AtGame1();
        // Five shots leave 95 coins; the two pockets pay back 3, making 98; the three moves raise
        // the pool to 501; Escape then saves.
        for (int i = 0; i < 5; i++) host.Run("click ShootButton");
        host.Run("trigger AICenterPocket AICoin(Clone)", "trigger AILeftPocke AICoin(Clone)#2");
        host.Run("move Item_Base_Coin(Clone) 0 -3 0", "move Item_Base_Coin(Clone) 0 -3 0", "move Item_Base_Coin(Clone) 0 -3 0");
        host.Run("key Escape");

        // The new session starts on the first one's directory, so the state crosses over only
        // through the saved files.
        var next = HostSession.AtGame1(host.Data);
        string screen = next.Run("show");
        Assert.Contains("MyScorePanel score=98", screen);
        Assert.Contains("luckScorePanel score=501", screen);
        Assert.Equal(5, Count(screen, "AICoin(Clone)"));
        Assert.Equal(21, Count(screen, "Item_Base_Coin(Clone)"));
    }

    [Fact]
    public void KeyMShowsTheStatisticsWithTheShotCountAndKeyNTheNetworkPanel()
    {
        var host = HostSession.AtGame1();
        host.Run("click ShootButton", "click ShootButton");
        // Key M shows the statistics with the two shots; pressing M again and then N switches to
        // the network panel.
        Assert.Contains("发射金币数：2", host.Run("key M", "gui"));
        Assert.Contains("断开网络", host.Run("key M", "key N", "gui"));
    }
}
