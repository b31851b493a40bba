using System;
using System.IO;
using Xunit;

// J22 sign-in, J24 rankings, J25 challenges and J26 the duel, from the host against the stand-in servers.
public class ChallengeTests : IDisposable
{
    readonly StandInServer m_server = new StandInServer();

    public ChallengeTests() { m_server.Start(); }

    public void Dispose() { m_server.Stop(); }

    /// <summary>A player on a machine of its own, in Game1 after the tutorial.</summary>
    HostSession Player(string machine)
    {
        var host = new HostSession(null, m_server.Port, "127.0.0.1:" + m_server.BillPort);
        host.SetStatic("UnityEngine.SystemInfo", "deviceUniqueIdentifier", machine);
        host.Run("wait 7");
        host.SetStatic("TxtSetingFile", "g_bShowUserGuide", false);
        host.Run("click StarGame_Button", "frames 3");
        return host;
    }

    static string Line(HostSession host, string file, int index) { return File.ReadAllLines(Path.Combine(host.Data, file))[index]; }

    [Fact]
    public void SignInLogsInChecksInOnceADayAndWritesTheCoins()
    {
        var host = Player("me");
        host.Run("click Singin_Button", "wait 2", "click Sign_IN_Button", "wait 1");
        Assert.Contains("score=105", host.Run("show MyScorePanel"));
        Assert.Contains("您已签到了1天", host.Run("show Sign_In_Lablel"));
        Assert.Equal("105", Line(host, "PlayerData.txt", 11));
        Assert.Contains("明天再来吧", host.Run("click Sign_IN_Button", "wait 1", "show BoardMsgPos"));
        Assert.Contains("score=105", host.Run("show MyScorePanel"));
    }

    [Fact]
    public void RankingsShowThisWeeksListWithMyRankAndPayLastWeeksAwardOnce()
    {
        Player("rival").Run("click Rankings_Button", "wait 3");
        var me = Player("me");
        string ranking = me.Run("click Rankings_Button", "wait 3", "show ChallengePanel");
        Assert.Contains("NickName \"rival\"", ranking);
        Assert.Contains("UserRankLable \"2\"", ranking);
        Assert.Contains("NickName \"\"", ranking);

        m_server.Clock = () => DateTime.Now.AddDays(7);
        me.Run("click ChallengePanel/RankingPanel/CloseButton", "click Rankings_Button", "wait 3");
        string reward = me.Run("show RewardRankingPanel");
        Assert.Contains("RewardLable \"190\"", reward);
        Assert.Contains("score=290", me.Run("show MyScorePanel"));
        me.Run("click RewardRankingPanel/SureButton", "wait 2", "click ChallengePanel/RankingPanel/CloseButton", "click Rankings_Button", "wait 3");
        Assert.Contains("score=290", me.Run("show MyScorePanel"));
    }

    static void Kill(HostSession host, string monster)
    {
        for (int i = 0; i < 2; i++) host.Run("click ShootButton", "move AICoin(Clone) 0 0 0", "collide " + monster + " AICoin(Clone)");
        host.Run("wait 2");
    }

    [Fact]
    public void AChallengeLoadsTheDuelWhoseResultTheServerDecidesAndPays()
    {
        var rival = Player("rival");
        rival.Run("click Rankings_Button", "wait 3", "click ChallengePanel/RankingPanel/CloseButton");
        var me = Player("me");
        me.Run("click Rankings_Button", "wait 3");
        Assert.Contains("TANickName \"rival\"", me.Run("click Item0/SendChallengeBtn", "show IsChallengePanel"));
        Assert.Contains("scene 2", me.Run("click IsChallengePanel/Sure", "wait 3"));
        Assert.Contains("Time_Minute_Panel score=02", me.Run("show TimerPanel"));
        Kill(me, "AIBox1/Npc_Cabbage(Clone)");
        Assert.Contains("score=48", me.Run("show ChallengePanel/CoinPanel"));
        Assert.Contains("击杀了1个怪物，请等待rival", me.Run("click FinishChallengeButton", "wait 3", "show ResultText"));

        rival.Run("click Rankings_Button", "wait 3", "click UserRankingInfoPanel/ChallengeButton", "wait 2");
        Assert.Contains("TaKillNPCNum \"1\"", rival.Run("show MyChallengePanel/MyChallengeInfoPanel/UIGrid/Item0"));
        Assert.Contains("scene 2", rival.Run("click Item0/AceeptChallenge", "click IsChallengePanel/Sure", "wait 3"));
        Kill(rival, "AIBox1/Npc_Cabbage(Clone)");
        Kill(rival, "AIBox2/Npc_Clover(Clone)");
        string result = rival.Run("click FinishChallengeButton", "wait 3", "show ResultText");
        Assert.Contains("胜利", result);
        Assert.Equal("120", Line(rival, "PlayerData.txt", 11));
        Assert.Contains("scene 1", rival.Run("click ResultDialog/Yes_Button", "wait 3"));
        Assert.Contains("score=120", rival.Run("show MyScorePanel"));
    }
}
