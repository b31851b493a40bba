/*
 * Plays Game1 through host commands, with the random draws fixed by Draws so that kills, spins and
 * events repeat. Hit fires a coin with a click, moves the new AICoin and collides it with the
 * target. Tests that need a saved state quit a session, overwrite GameMachine.txt or Game1.txt,
 * then start a new session on the same folder. Screens are checked by counting names in the show
 * output and statistics through the gui text after key M. Most tests end by expecting no logged
 * script error.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Game1 from the host: levels, monsters, luck wheel, power-up coins, emergency event, debug mode.
public class MonsterTests
{
    /// <summary>
    /// Counts literal matches; Regex.Escape keeps the brackets in "(Clone)" from acting as a group.
    /// </summary>
    static int Count(string text, string what) { return Regex.Matches(text, Regex.Escape(what)).Count; }

    /// <summary>Fires a coin (at x = 0 unless moved) into the monster at PATH.</summary>
    static void Hit(HostSession host, string monster, float x = 0)
    {
        // The x position picks the hit band: 0 is the middle band and -1 the outer one, as the
        // damage test relies on.
        host.Run("click ShootButton", "move AICoin(Clone) " + x + " 0 0", "collide " + monster + " AICoin(Clone)");
    }

    [Fact]
    public void AKilledMonsterGivesExperienceASpinAndItsItemAndTheStandRefills()
    {
        // The percent draw is 0, and one wheel value, 600, is queued for the spin that the kill
        // earns.
        var host = HostSession.AtGame1(null, 0, new Draws(0, 600));
        Hit(host, "AIBox1/Npc_Cabbage(Clone)");
        // One middle-band hit is not enough: the cabbage still stands 2 s later.
        Assert.Contains("Npc_Cabbage(Clone)", host.Run("wait 2", "show AIBox1"));
        Hit(host, "AIBox1/Npc_Cabbage(Clone)");
        // The second hit kills: experience fills the bar to 0.26 and the green jewel drops, while
        // the 24 base coins stay the same until the spin ends.
        string screen = host.Run("wait 1.1", "show");
        Assert.DoesNotContain("Npc_", host.Run("show AIBox1"));
        Assert.Contains("LevelSlider slider=0.26", screen);
        Assert.Contains("Item_Jewel_Green(Clone)", screen);
        Assert.Equal(24, Count(screen, "Item_Base_Coin(Clone)"));
        // the spin takes 6 s and draws 600: two coins
        Assert.Equal(26, Count(host.Run("wait 6.2", "show ItemsRoot"), "Item_Base_Coin(Clone)"));
        Assert.Contains("绿甘蓝  0/1", host.Run("key M", "gui"));
        // Triggering the born point with AIBox1 refills the empty stand.
        Assert.Contains("Npc_Cabbage(Clone)", host.Run("trigger NpcBornPoint AIBox1", "show AIBox1"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void TheHitBandSetsTheDamageAndLightningBulletsDoubleIt()
    {
        // 20 HP, power 10: the middle band (x = 0) takes 12, the outer band (x = -1) 7; refills are Cabbages
        var host = HostSession.AtGame1(null, 0, new Draws());
        // Outer band, 7 per hit: after 7 and then 14 the clover is alive, and the third hit (21)
        // kills it.
        Hit(host, "AIBox2/Npc_Clover(Clone)", -1);
        Hit(host, "AIBox2/Npc_Clover(Clone)", -1);
        Assert.Contains("Npc_Clover", host.Run("wait 2", "show AIBox2"));
        Hit(host, "AIBox2/Npc_Clover(Clone)", -1);
        Assert.DoesNotContain("Npc_Clover", host.Run("wait 2", "show AIBox2"));

        // At x = -0.5 one hit does not kill the mushroom here; after the restart below, the same
        // hit with a lightning bullet does.
        Hit(host, "AIBox3/Npc_Mushroom(Clone)", -0.5f);
        Assert.Contains("Npc_Mushroom", host.Run("wait 2", "show AIBox3"));

        // A restart on this folder reads the written GameMachine.txt, which arms five lightning
        // bullets, shown as Number "5".
        File.WriteAllText(Path.Combine(host.Data, "GameMachine.txt"), "0\n0\n1\n5\n28\n");
        host = HostSession.AtGame1(host.Data);
        Assert.Contains("Number \"5\"", host.Run("show ItemEventControler"));
        Hit(host, "AIBox3/Npc_Mushroom(Clone)", -0.5f);
        Assert.DoesNotContain("Npc_Mushroom", host.Run("wait 2", "show AIBox3"));
    }

    [Fact]
    public void TheLuckWheelPaysItemCoinsCoinsTheBonusAndAJackpotShareByRain()
    {
        var host = HostSession.AtGame1();
        // Quit ends this session before its GameMachine.txt is overwritten for the next session.
        host.Run("quit");
        File.WriteAllText(Path.Combine(host.Data, "GameMachine.txt"), "0\n4\n0\n0\n");
        // Four spins, one per queued wheel value: 50 gives a lightning coin, 700 gives four coins,
        // 900 gives the bonus item and 990 gives a 250-coin jackpot share.
        host = HostSession.AtGame1(host.Data, 0, new Draws(0, 50, 700, 900, 990));
        // a spin takes 6.2 s (186 frames)
        Assert.Contains("Item_Lightning_Coin(Clone)", host.Run("wait 6.3", "show ItemsRoot"));
        Assert.Equal(24 + 4, Count(host.Run("wait 6.2", "show ItemsRoot"), "Item_Base_Coin(Clone)"));
        string screen = host.Run("wait 6.2", "show");
        Assert.Contains("Item_Bonus(Clone)", screen);
        Assert.Contains("BoardDetails <UI_Liwu_Jinbi_5>", screen);
        screen = host.Run("wait 6.2", "show");
        Assert.Contains("luckScorePanel score=250", screen);
        Assert.Contains("BoardDetails <UI_Liwu_Jinbi_10>", screen);
        // The jackpot share falls as 250 coins on the table, on top of the 28.
        Assert.Equal(24 + 4 + 250, Count(host.Run("wait 5", "show ItemsRoot"), "Item_Base_Coin(Clone)"));
        string stats = host.Run("key M", "gui");
        // The statistics count four spins and four reward coins.
        Assert.Contains("总抽奖数：4", stats);
        Assert.Contains("奖励金币数：4", stats);
        Assert.Contains("闪电币  0/1", stats);
        Assert.Contains("彩金50  0/1", stats);
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void WeightedDrawsStayInRangeAndEachSlotStartsAfterItsThreshold()
    {
        var draws = new Draws();
        var host = HostSession.AtGame1(null, 0, draws);
        var slot = new object[1];
        // Every wheel value from 0 to 999 lands in one of the 12 slots, 0 to 11.
        for (int n = 0; n < 1000; n++)
        {
            draws.Wheel.Enqueue(n);
            host.Call("MyMath", "RandomLuckStarItemPercent", slot);
            Assert.InRange((int)slot[0], 0, 11);
        }
        // A draw equal to a threshold still falls in slot k, and one above it moves to k + 1: 130
        // gives 0 and 131 gives 1; 996 gives 10 and 997 gives 11.
        int[] thresholds = { 130, 250, 380, 450, 530, 680, 770, 810, 838, 988, 996 };
        for (int k = 0; k < thresholds.Length; k++)
        {
            draws.Wheel.Enqueue(thresholds[k]);
            draws.Wheel.Enqueue(thresholds[k] + 1);
            host.Call("MyMath", "RandomLuckStarItemPercent", slot);
            Assert.Equal(k, (int)slot[0]);
            host.Call("MyMath", "RandomLuckStarItemPercent", slot);
            Assert.Equal(k + 1, (int)slot[0]);
        }
        // RandomEvent returns how many of these thresholds the percent exceeds: 20 gives 0, 21
        // gives 1 and 95 gives 5.
        int[] events = { 20, 40, 60, 80, 90 };
        for (draws.Percent = 0; draws.Percent < 100; draws.Percent++)
        {
            Assert.Equal(events.Count(t => draws.Percent > t), (int)host.Call("MyMath", "RandomEvent"));
            // The mushroom draw stays within 0 to 10 for every percent.
            host.Call("MyMath", "RandomMushRooPercent", slot);
            Assert.InRange((int)slot[0], 0, 10);
        }
    }

    static HostSession WithCoinsOnTable(params string[] types)
    {
        var host = HostSession.AtGame1();
        host.Run("quit");
        // Game1.txt starts with the coin count, then nine lines per coin; the second line of each
        // is the name, "Coin" plus the type, which the trigger commands use.
        var lines = new System.Collections.Generic.List<string> { types.Length.ToString() };
        foreach (string type in types) lines.AddRange(new[] { type, "Coin" + type, "Item", "0", "0.2", "0.5", "0", "0", "0" });
        File.WriteAllLines(Path.Combine(host.Data, "Game1.txt"), lines);
        return HostSession.AtGame1(host.Data);
    }

    [Fact]
    public void APowerUpCoinInAPocketShowsItsBannerThenArmsMagicBullets()
    {
        var host = WithCoinsOnTable("28");
        // A lightning coin (28) in the centre pocket shows its banner at once, but the effect
        // itself arms only after 1.5 s.
        string board = host.Run("trigger AICenterPocket Coin28", "show EventBoard");
        Assert.Contains("BoardDetails <UI_Tishi_Shandian>", board);
        Assert.Contains("Board_Text <UI_Tishi_Shandian_Title>", board);
        Assert.DoesNotContain("Number", host.Run("show ItemEventControler"));
        Assert.Contains("Number \"5\"", host.Run("wait 1.5", "show ItemEventControler"));
        // Each shot uses one of the five bullets; after the fifth, the counter is gone once a
        // frame has run.
        Assert.Contains("Number \"4\"", host.Run("click ShootButton", "show ItemEventControler"));
        for (int i = 0; i < 4; i++) host.Run("click ShootButton");
        Assert.DoesNotContain("Number", host.Run("frames 1", "show ItemEventControler"));
    }

    [Fact]
    public void TwoQueuedEffectsRunInTurnTheBarrierRisesAndFallsAndPocketsPayDouble()
    {
        var host = WithCoinsOnTable("31", "32");
        // Both coins queue. The first (31) starts after 1.5 s and raises the barrier to z = -0.2.
        host.Run("trigger AICenterPocket Coin31", "trigger AICenterPocket Coin32", "wait 1.5");
        Assert.Contains("Logo <UI_Tishi_Siwangzhili>", host.Run("show ItemEventControler"));
        Assert.Contains("DeathPower @(0.0, 0.0, -0.2)", host.Run("wait 1", "show DeathPower"));
        string screen = host.Run("wait 8", "show");
        Assert.Contains("Logo <UI_Tishi_Siwangzhili>", screen);
        Assert.Contains("Number \"1\"", screen);
        Assert.Contains("BoardDetails <UI_Tishi_Siwangzhili>", screen);
        // Once the first effect ends, the barrier drops to y = -0.4 and the queued double-coin
        // effect (32) takes over the banner and the logo.
        screen = host.Run("wait 3", "show");
        Assert.Contains("BoardDetails <UI_Tishi_Shuangbei>", screen);
        Assert.Contains("DeathPower @(0.0, -0.4, -0.2)", screen);
        Assert.Contains("Logo <UI_Tishi_Shuangbei>", host.Run("wait 1", "show ItemEventControler"));
        // One shot and one coin in the left pocket, paid double, leave the score at 101.
        host.Run("click ShootButton", "trigger AILeftPocke AICoin(Clone)");
        Assert.Contains("score=101", host.Run("show MyScorePanel"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void EffectsStartedOutsideTheQueueCountDownAndEnd()
    {
        var host = HostSession.AtGame1();
        // started with no queue entry: double coins for 2 s, then lightning for 2 shots
        host.Send("ItemEventControler", "ItemEventControler", "InitItemEffect", 32, 2);
        Assert.Contains("Number \"2\"", host.Run("show ItemEventControler"));
        Assert.DoesNotContain("Number", host.Run("wait 2.5", "show ItemEventControler"));
        host.Send("ItemEventControler", "ItemEventControler", "InitItemEffect", 28, 2);
        Assert.Contains("Number \"1\"", host.Run("click ShootButton", "show ItemEventControler"));
        Assert.DoesNotContain("Number", host.Run("click ShootButton", "frames 1", "show ItemEventControler"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void APoisonTickOnADyingMonsterGivesNoSecondExperience()
    {
        var host = HostSession.AtGame1();
        host.Run("quit");
        // one venom bullet: the first hit poisons (a tick every 2 s), the second kills just before a tick
        File.WriteAllText(Path.Combine(host.Data, "GameMachine.txt"), "0\n0\n1\n1\n29\n");
        host = HostSession.AtGame1(host.Data);
        Hit(host, "AIBox1/Npc_Cabbage(Clone)");
        // The second hit comes 1.8 s after the first, so the kill lands before the 2 s tick and
        // the tick finds the monster already dying.
        host.Run("wait 1.8");
        Hit(host, "AIBox1/Npc_Cabbage(Clone)");
        // 0.26 is one cabbage's experience, as in the first test, so the tick added none.
        Assert.Contains("LevelSlider slider=0.26", host.Run("wait 1.2", "show LevelPanel"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void DebugKeysSpawnNothingOutsideTheDebugMode()
    {
        var host = HostSession.AtGame1();
        foreach (string key in new[] { "T", "Alpha1", "Alpha2", "Alpha3", "Alpha4", "Alpha5" }) host.Run("key " + key);
        // Outside debug mode these keys leave all five pushers off, drop no coins and raise no
        // puppet, so the reward count stays at the starting 24.
        Assert.Equal(5, Count(host.Run("show PushMachine"), "(off)"));
        string screen = host.Run("wait 2", "show");
        Assert.Equal(24, Count(screen, "Item_Base_Coin(Clone)"));
        Assert.DoesNotContain("Puppet_", screen);
        Assert.Contains("奖励金币数：24", host.Run("key M", "gui"));
        // F1 switches the debug mode on, where key 1 still pours the coin rain
        host.Run("key M", "key F1", "key Alpha1");
        Assert.True(Count(host.Run("wait 2", "show ItemsRoot"), "Item_Base_Coin(Clone)") > 24);
        // the launcher waits at its start pose, and 15 frames of D move it 0.1 to the right
        for (int i = 0; i < 15; i++) host.Run("key D");
        Assert.Contains("AICoin(Clone) @(0.1, 1.2, -2.1)", host.Run("click ShootButton", "frames 1", "show ItemsRoot"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void AfterTheDrawnShotsAPuppetRunsAgainstTheClockAndSurvivesARestart()
    {
        var host = HostSession.AtGame1(null, 0, new Draws());
        // With every range drawn at its lowest, the timed event comes on the 40th shot and not
        // before.
        for (int i = 0; i < 39; i++) host.Run("click ShootButton");
        Assert.DoesNotContain("Puppet_", host.Run("frames 2", "show NPCTimerEvent"));
        string screen = host.Run("click ShootButton", "frames 2", "show");
        Assert.Contains("Puppet_Anana(Clone)", screen);
        Assert.Contains("ItemCoin <UI_Jinji_Boluo>", screen);
        // The puppet gets 30 s, which shows 27 s after three seconds.
        Assert.Contains("Label_Number \"0:30\"", screen);
        Assert.Contains("Label_Number \"0:27\"", host.Run("wait 3", "show EmergencyPanle"));
        // Escape ends the session; the next session on the same folder restores the puppet with
        // its remaining 27 s.
        host.Run("key Escape");

        host = HostSession.AtGame1(host.Data);
        Assert.Contains("Label_Number \"0:27\"", host.Run("show EmergencyPanle"));
        Assert.Contains("30秒内获得一个", host.Run("click Show_Detial_Button", "show InfomationDialog"));
        // The puppet reaching the finish line ends the event: it pays out, the board shows, and
        // the puppet and its panel go away.
        screen = host.Run("trigger FinishingLine Puppet_Anana(Clone)", "frames 2", "show");
        Assert.Contains("MyScorePanel score=73", screen);
        Assert.Contains("Board_GB <UI_JinjiShijian_Beiban>", screen);
        Assert.DoesNotContain("Puppet_Anana", screen);
        Assert.DoesNotContain("EmergencyPanle", screen);
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void ARestoredPuppetIsTheRunningEventSoShotsRaiseNoSecond()
    {
        var host = HostSession.AtGame1(null, 0, new Draws());
        // 40 shots raise the puppet and a restart restores it; 40 more shots in the new session
        // find it still running and raise no second one.
        for (int i = 0; i < 40; i++) host.Run("click ShootButton");
        host.Run("frames 2", "key Escape");
        host = HostSession.AtGame1(host.Data, 0, new Draws());
        for (int i = 0; i < 40; i++) host.Run("click ShootButton");
        Assert.Equal(1, Count(host.Run("frames 2", "show NPCTimerEvent"), "Puppet_Anana(Clone)"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void ExperienceFromKilledMonstersRaisesTheLevelAndShowsTheUnlockNotice()
    {
        var host = HostSession.AtGame1();
        // Two middle-band hits kill each of the four monsters. Their experience lifts the level to
        // 2, with 0.05 of the next level filled.
        foreach (string monster in new[] { "AIBox1/Npc_Cabbage", "AIBox2/Npc_Clover", "AIBox3/Npc_Mushroom", "AIBox4/Npc_Radishi" })
        {
            Hit(host, monster + "(Clone)");
            Hit(host, monster + "(Clone)");
        }
        string screen = host.Run("wait 1.2", "show");
        Assert.Contains("MyLevelPanel score=2", screen);
        Assert.Contains("LevelSlider slider=0.05", screen);
        Assert.Contains("等级提升至[FFD700]2[-]级", screen);
        // The view button on the notice closes the unlock board and opens the upgrade panel.
        screen = host.Run("click Veiw_Button", "show");
        Assert.DoesNotContain("UnLockBoard", screen);
        Assert.Contains("IntensifyPanel", screen);
        Assert.Empty(host.Errors);
    }
}
