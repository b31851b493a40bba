/*
 * Drives two players through sign-in, the weekly rankings and a duel against a StandInServer. Each
 * player is a HostSession of its own with its own device identifier. The constructor starts the
 * server and Dispose stops it, and xUnit builds a new instance per test, so each test gets a fresh
 * server. Replies arrive asynchronously, so each check that needs the server polls with Until, a
 * frame at a time. The server's Clock is the one shared value a test changes: moving it a week
 * ahead makes the next rankings visit pay last week's award.
 */
using System;
using System.IO;
using Xunit;

// Sign-in, rankings, challenges and the duel, from the host against the stand-in servers.
public class ChallengeTests : IDisposable
{
    readonly StandInServer m_server = new StandInServer();

    public ChallengeTests() { m_server.Start(); }

    public void Dispose() { m_server.Stop(); }

    /// <summary>A player on a machine of its own, in Game1 after the tutorial.</summary>
    HostSession Player(string machine)
    {
        var host = new HostSession(null, m_server.Port, "127.0.0.1:" + m_server.BillPort);
        // Set before ToGame1 runs the splash, so every later step sees this identifier; "me" and
        // "rival" are separate machines and so separate players.
        host.SetStatic("UnityEngine.SystemInfo", "deviceUniqueIdentifier", machine);
        return host.ToGame1();
    }

    /// <summary>
    /// Reads the whole file on each call; index 11 of PlayerData.txt is the line these tests
    /// compare with the coin count on screen.
    /// </summary>
    static string Line(HostSession host, string file, int index) { return File.ReadAllLines(Path.Combine(host.Data, file))[index]; }

    [Fact]
    public void SignInLogsInChecksInOnceADayAndWritesTheCoins()
    {
        var host = Player("me");
        host.Run("click Singin_Button");
        host.Until("show Sign_In_Board", "Sign_IN_Button");
        host.Run("click Sign_IN_Button");
        // Signing in adds 5 coins to the starting 100, giving 105 both on screen and in the save.
        Assert.Contains("score=105", host.Until("show MyScorePanel", "score=105"));
        Assert.Contains("您已签到了1天", host.Run("show Sign_In_Lablel"));
        Assert.Equal("105", Line(host, "PlayerData.txt", 11));
        // A second check-in on the same day pays nothing: the board says to come back tomorrow and
        // the score stays at 105.
        host.Run("click Sign_IN_Button");
        host.Until("show BoardMsgPos", "明天再来吧");
        Assert.Contains("score=105", host.Run("show MyScorePanel"));
    }

    /// <summary>Opens the rankings, which log in first, and waits for the player's own line.</summary>
    static string Rankings(HostSession host, string name)
    {
        host.Run("click Rankings_Button");
        return host.Until("show ChallengePanel", "NickNameLable \"" + name + "\"");
    }

    [Fact]
    public void RankingsShowThisWeeksListWithMyRankAndPayLastWeeksAwardOnce()
    {
        // The rival opens the rankings first so that it is listed, which puts "me" second.
        Rankings(Player("rival"), "rival");
        var me = Player("me");
        string ranking = Rankings(me, "me");
        Assert.Contains("NickName \"rival\"", ranking);
        Assert.Contains("UserRankLable \"2\"", ranking);
        Assert.Contains("NickName \"\"", ranking);

        // Moving the server clock 7 days on turns this week's list into last week's. Reopening the
        // rankings then pays its award once: 100 + 190 = 290.
        m_server.Clock = () => DateTime.Now.AddDays(7);
        me.Run("click ChallengePanel/RankingPanel/CloseButton", "click Rankings_Button");
        Assert.Contains("RewardLable \"190\"", me.Until("show RewardRankingPanel", "RewardLable \"190\""));
        Assert.Contains("score=290", me.Run("show MyScorePanel"));
        me.Run("click RewardRankingPanel/SureButton", "click ChallengePanel/RankingPanel/CloseButton");
        // Another visit in the same shifted week pays nothing more, so the score stays at 290.
        Rankings(me, "me");
        Assert.Contains("score=290", me.Run("show MyScorePanel"));
    }

    static void Kill(HostSession host, string monster)
    {
        // Two shots, each moved to x = 0 and made to hit the monster, kill it; the 2 s wait lets
        // the death finish.
        for (int i = 0; i < 2; i++) host.Run("click ShootButton", "move AICoin(Clone) 0 0 0", "collide " + monster + " AICoin(Clone)");
        host.Run("wait 2");
    }

    [Fact]
    public void AChallengeLoadsTheDuelWhoseResultTheServerDecidesAndPays()
    {
        var rival = Player("rival");
        Rankings(rival, "rival");
        rival.Run("click ChallengePanel/RankingPanel/CloseButton");
        var me = Player("me");
        me.Run("click Rankings_Button");
        me.Until("show UIGrid/Item0", "SendChallengeBtn");
        // Item0 is the rival's row, so the confirm panel names the rival.
        Assert.Contains("TANickName \"rival\"", me.Run("click Item0/SendChallengeBtn", "show IsChallengePanel"));
        me.Run("click IsChallengePanel/Sure");
        // The duel starts with a two-minute timer.
        Assert.Contains("Time_Minute_Panel score=02", me.Until("show TimerPanel", "Time_Minute_Panel score=02"));
        Kill(me, "AIBox1/Npc_Cabbage(Clone)");
        Assert.Contains("score=48", me.Run("show ChallengePanel/CoinPanel"));
        me.Run("click FinishChallengeButton");
        // One kill is sent, and the result waits for the rival's turn.
        me.Until("show ResultText", "击杀了1个怪物，请等待rival");

        // The rival finds the challenge, accepts it and kills two monsters against one, so it wins
        // and its save holds 120 coins.
        Rankings(rival, "rival");
        rival.Run("click UserRankingInfoPanel/ChallengeButton");
        rival.Until("show MyChallengePanel/MyChallengeInfoPanel/UIGrid/Item0", "TaKillNPCNum \"1\"");
        rival.Run("click Item0/AceeptChallenge", "click IsChallengePanel/Sure");
        rival.Until("show TimerPanel", "Time_Minute_Panel score=02");
        Kill(rival, "AIBox1/Npc_Cabbage(Clone)");
        Kill(rival, "AIBox2/Npc_Clover(Clone)");
        rival.Run("click FinishChallengeButton");
        rival.Until("show ResultText", "胜利");
        Assert.Equal("120", Line(rival, "PlayerData.txt", 11));
        // the result is sent once: a second press of the finish button sends nothing
        Assert.Contains("胜利", rival.Run("click FinishChallengeButton", "wait 1", "show ResultText"));
        // Closing the result dialog brings the new total to the HUD.
        rival.Run("click ResultDialog/Yes_Button");
        Assert.Contains("score=120", rival.Until("show MyScorePanel", "score=120"));
    }

    [Fact]
    public void InTheDuelAFixedValueCoinScoresAndKey1PaysNothing()
    {
        var host = new HostSession();
        // With no server, the test jumps straight to scene 2 after the splash and gives it three
        // frames to build.
        host.Run("wait 8", "scene 2", "frames 3");
        // no such coin reaches the duel's table here, so the pocket is handed one (Two_Coin = 33)
        host.Send("AICenterPocket", "PocketEvent", "CaculateAward", 33, null);
        Assert.Contains("score=52", host.Run("show ChallengePanel/CoinPanel"));
        // outside the debug mode key 1 feeds no result codes (-3 to 1, a win) to the result handler
        for (int i = 0; i < 5; i++) host.Run("key Alpha1");
        object player = host.Static("PlayerData", "g_tagPlayerData");
        // The player still has the starting 100 coins after five presses.
        Assert.Equal(100, player.GetType().GetField("m_nMyCoins").GetValue(player));
    }
}
