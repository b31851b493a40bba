using System.IO;
using System.Linq;
using Xunit;

// The tutorial that a new player's start button leads to, from the host: its steps and its skip button.
public class GuideTests
{
    static HostSession AtTutorial()
    {
        var host = new HostSession();
        Assert.Contains("scene 4\nscene 3", host.Run("wait 7", "click StarGame_Button", "wait 3").Replace("\r", ""));
        return host;
    }

    /// <summary>The step panels on the screen.</summary>
    static string Shown(HostSession host)
    {
        var lines = host.Run("show UserGuideProcess").Replace("\r", "").Split('\n');
        return string.Join(",", lines.Where(l => l.StartsWith("  Panel")).Select(l => l.Trim().Split(' ')[0]));
    }

    static void GuideIsDoneForGood(HostSession host)
    {
        Assert.Equal("False", File.ReadAllLines(Path.Combine(host.Data, "Setting.txt"))[8]);
        var next = new HostSession(host.Data);
        string start = next.Run("wait 7", "click StarGame_Button", "wait 3").Replace("\r", "");
        Assert.Contains("scene 4\nscene 1", start);
        Assert.DoesNotContain("scene 3", start);
    }

    [Fact]
    public void EachStepGoesOnWhenItsActionIsDoneAndTheLastLeadsToGame1()
    {
        var host = AtTutorial();
        Assert.Equal("Panel1", Shown(host));
        // the HUD's shoot button fires for free here
        host.Run("click UIPanel/ShootButton");
        Assert.Contains("score=100", host.Run("show MyScorePanel"));
        host.Run("click Panel1");
        Assert.Equal("Panel2", Shown(host));

        // one shot that hits, then three more to kill the cabbage; each step goes on 0.8 s after its last shot
        host.Run("click Panel2/ShootButton", "collide AIBox1/Npc_Cabbage(Clone) AICoin(Clone)", "wait 0.5");
        Assert.Equal("Panel2", Shown(host));
        host.Run("wait 0.5");
        Assert.Equal("Panel3", Shown(host));
        host.Run("click Panel3/ShootButton", "collide AIBox1/Npc_Cabbage(Clone) AICoin(Clone)", "click Panel3/ShootButton", "click Panel3/ShootButton", "wait 1.5");
        Assert.Equal("Panel4", Shown(host));
        Assert.DoesNotContain("Npc_", host.Run("show AIBox1"));
        Assert.Contains("Item_Jewel_Green(Clone)", host.Run("show ItemsRoot"));

        // the present button, then the present panel that the step opens, closed by the step's button
        host.Run("click giftBtn");
        Assert.Equal("Panel5", Shown(host));
        Assert.Contains("Cabbage", host.Run("show PresentPanel"));
        host.Run("click Panel5/close");
        Assert.Contains("no active object", host.Run("show PresentPanel"));

        // the wheel spins once (6 s) and gives a lightning coin
        Assert.Equal("Panel6", Shown(host));
        host.Run("wait 5.5");
        Assert.Equal("Panel6", Shown(host));
        host.Run("wait 1");
        Assert.Equal("Panel7", Shown(host));
        Assert.Contains("Item_Lightning_Coin(Clone)", host.Run("show ItemsRoot"));

        // the upgrade button, then the upgrade panel
        host.Run("click intensifygClick");
        Assert.Equal("Panel8", Shown(host));
        Assert.Contains("CoinList", host.Run("show IntensifyPanel"));
        host.Run("click Panel8/close");
        Assert.Contains("no active object", host.Run("show IntensifyPanel"));
        Assert.Equal("Panel9", Shown(host));

        Assert.Contains("scene 4\nscene 1", host.Run("click Panel9", "wait 3").Replace("\r", ""));
        Assert.Contains("score=100", host.Run("show MyScorePanel"));
        Assert.Empty(host.Errors);
        GuideIsDoneForGood(host);
    }

    [Fact]
    public void SkipEndsTheTutorialAtOnce()
    {
        var host = AtTutorial();
        Assert.Contains("scene 4\nscene 1", host.Run("click skipBtn", "wait 3").Replace("\r", ""));
        GuideIsDoneForGood(host);
    }
}
