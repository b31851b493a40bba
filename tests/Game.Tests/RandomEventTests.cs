/*
 * The tests start Game1 with a Draws object that fixes each random draw, then advance time and
 * inspect the screen. They check each event's announcement board, its spawned objects and their
 * effect on the table's coins and bodies. Count and Until are the shared helpers: Count tallies a
 * name on a screen, and Until steps one frame at a time until a name appears. The last two tests
 * push spawners and the event queue directly to check quota and ordering rules.
 */
using System.Text.RegularExpressions;
using Xunit;

// Game1's random events from the host: with fixed draws the first one comes after 180 s and
// the draw out of 100 picks its type (0 lightning, 30 tornado, 50 mushrooms, 70 clover fans, 85 birds, 95 pig head).
public class RandomEventTests
{
    /// <summary>
    /// The name is escaped because object names contain parentheses, which Regex treats as groups.
    /// </summary>
    static int Count(string text, string what) { return Regex.Matches(text, Regex.Escape(what)).Count; }

    /// <summary>Runs frames until WHAT is on the screen (at most 5 s) and returns the screen.</summary>
    static string Until(HostSession host, string what)
    {
        for (int i = 0; i < 150; i++)
        {
            string screen = host.Run("frames 1", "show");
            if (screen.Contains(what)) return screen;
        }
        // On a timeout the empty string makes the caller's Contains assertion fail.
        return "";
    }

    [Fact]
    public void AnEventIsAnnouncedWithACountdownAndItsLightningDestroysTheItemsItStrikes()
    {
        var host = HostSession.AtGame1(null, 0, new Draws(0));
        // At 179 s nothing is announced; 1.5 s more passes the 180 s mark.
        Assert.DoesNotContain("RandomEvent/", host.Run("wait 179", "show EventBoard"));
        string screen = host.Run("wait 1.5", "show");
        Assert.Contains("Board_GB <RandomEvent/UI_Tishi_DaShandian_Beiban>", screen);
        Assert.Contains("BoardDetails <RandomEvent/UI_Tishi_DaShandian>", screen);
        screen = Until(host, "LightningStrike(Clone)");
        // 24 base coins stand on the table before any strike.
        Assert.Equal(24, Count(screen, "Item_Base_Coin(Clone)"));
        Assert.Contains("Board", host.Run("show RandomEventControler"));
        // One strike on a coin destroys it, leaving 23.
        screen = host.Run("collide LightningStrike(Clone) Item_Base_Coin(Clone)", "show");
        Assert.Equal(23, Count(screen, "Item_Base_Coin(Clone)"));
        Assert.Contains("Number \"4\"", host.Run("wait 1.2", "show RandomEventControler"));
        // Key M opens a readout that counts the destroyed coin as recovered.
        Assert.Contains("回收金币数：1", host.Run("key M", "gui"));
        Assert.DoesNotContain("Board", host.Run("wait 5", "show RandomEventControler"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void MushroomsAndBirdsDropCoinsIntoTheTable()
    {
        var draws = new Draws(50);
        var host = HostSession.AtGame1(null, 0, draws);
        host.Run("wait 181");
        Until(host, " Mushroom(Clone)");
        // The mushroom draw spawns three mushrooms.
        Assert.Equal(3, Count(host.Run("frames 2", "show RandomEvent"), " Mushroom(Clone)"));
        // each mushroom draws 50: one coin
        Assert.Equal(27, Count(host.Run("wait 2", "show ItemsRoot"), "Item_Base_Coin(Clone)"));
        Assert.Contains("奖励金币数：27", host.Run("key M", "gui"));
        // Pressing M again closes the readout before waiting on.
        host.Run("key M");

        // Changing the draw now makes the next event the birds.
        draws.Percent = 85;
        host.Run("wait 177");
        string screen = Until(host, "Bird(Clone)");
        Assert.Contains("Board_GB <RandomEvent/UI_Tishi_XiaoniaoTianjin_Beiban>", screen);
        Assert.Equal(27, Count(host.Run("show ItemsRoot"), "Item_Base_Coin(Clone)"));
        // After 1.2 s a bird has dropped one coin, 27 → 28.
        Assert.Equal(28, Count(host.Run("wait 1.2", "show ItemsRoot"), "Item_Base_Coin(Clone)"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void TheTornadoSpinsItemsAndLiftsThoseAtItsCentre()
    {
        var host = HostSession.AtGame1(null, 0, new Draws(30));
        host.Run("wait 181");
        Assert.Contains("Tornado(Clone)", Until(host, "Tornado(Clone)"));
        host.Run("move Item_Base_Coin(Clone) 0 0.1 0.4", "stay Wind Item_Base_Coin(Clone)");
        Assert.DoesNotContain("Item_Base_Coin(Clone) @(0.0, 0.1, 0.4)", host.Run("show ItemsRoot"));
        host.Run("move Item_Base_Coin(Clone) -0.5 0.1 0.4", "stay Wind Item_Base_Coin(Clone)");
        // Off centre, a stay in the wind moves the coin from x −0.5 to −0.6.
        Assert.Contains("Item_Base_Coin(Clone) @(-0.6, 0.1, 0.4)", host.Run("show ItemsRoot"));
        // The pattern accepts −0.0, since a rounded tiny negative component prints with its sign.
        Assert.Matches(@"^\(-?0\.0, 4\.0, -?0\.0\)$", host.Field("Item_Base_Coin(Clone)", "UnityEngine.Rigidbody", "velocity"));
        Assert.DoesNotContain("Tornado(Clone)", host.Run("wait 6", "show RandomEvent"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void CloverFansPushItemsAway()
    {
        var host = HostSession.AtGame1(null, 0, new Draws(70));
        host.Run("wait 181");
        Assert.Contains("CloverFans(Clone)", Until(host, "CloverFans(Clone)"));
        host.Run("move Item_Base_Coin(Clone) -0.4 0.1 0.4", "trigger Fan Item_Base_Coin(Clone)");
        // A fan trigger sets a velocity of 0.1 along x.
        Assert.Equal("(0.1, 0.0, 0.0)", host.Field("Item_Base_Coin(Clone)", "UnityEngine.Rigidbody", "velocity"));
        Assert.DoesNotContain("CloverFans(Clone)", host.Run("wait 6", "show RandomEvent"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void ThePigHeadLandsAndShakesTheTable()
    {
        var host = HostSession.AtGame1(null, 0, new Draws(95));
        host.Run("wait 181");
        Assert.Contains("PigHead(Clone)", Until(host, "PigHead(Clone)"));
        // The landing raises the table to y 0.1; two frames later it is back at 0.
        Assert.Contains("TableBoard @(0.0, 0.1, 0.0)", Until(host, "TableBoard @(0.0, 0.1, 0.0)"));
        host.Run("collide Earthdin1 Item_Base_Coin(Clone)");
        // A coin hit by the landing gets an upward velocity of 1.
        Assert.Equal("(0.0, 1.0, 0.0)", host.Field("Item_Base_Coin(Clone)", "UnityEngine.Rigidbody", "velocity"));
        Assert.Contains("TableBoard @(0.0, 0.0, 0.0)", host.Run("frames 2", "show TableBoard"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void ASpawnerWhoseQuotaExceedsItsPointsFillsEachPointOnce()
    {
        var host = HostSession.AtGame1(null, 0, new Draws());
        foreach (string spawner in new[] { "RandomEvent/Tornado", "RandomEvent/Brid" })
        {
            // With min and max both 4, each spawner must place 4 objects.
            host.SetField(spawner, "BaseControlerManager", "MIN_NUMBER", 4);
            host.SetField(spawner, "BaseControlerManager", "MAX_NUMBER", 4);
            host.Send(spawner, "BaseControlerManager", "Active", true);
        }
        string events = host.Run("wait 1", "show RandomEvent");
        // one wind per tornado, one first hook per bird
        Assert.Equal(2, Count(events, "Wind @"));
        // The counts show each spawner placed one object per point instead of 4: two winds for the
        // tornado and three hooks for the birds.
        Assert.Equal(3, Count(events, "Hook1"));
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void ASecondEventWaitsUntilTheFirstHasRun()
    {
        var host = HostSession.AtGame1(null, 0, new Draws());
        // Effect 5 is announced with the pig head board and effect 4 with the bird board; both are
        // queued at once.
        host.Send("RandomEventControler", "BaseEventQueue", "AddItemEffect", 5);
        host.Send("RandomEventControler", "BaseEventQueue", "AddItemEffect", 4);
        Assert.Contains("Board_GB <RandomEvent/UI_Tishi_DaBenzhu_Beiban>", host.Run("wait 1", "show EventBoard"));
        Assert.Contains("PigHead(Clone)", host.Run("wait 1.5", "show RandomEvent"));
        string screen = host.Run("wait 3.5", "show");
        // While the pig head event runs, neither the birds nor their board appear.
        Assert.DoesNotContain("Bird(Clone)", screen);
        Assert.DoesNotContain("Xiaoniao", screen);
        // The bird board shows only after the first event has finished.
        Assert.Contains("Board_GB <RandomEvent/UI_Tishi_XiaoniaoTianjin_Beiban>", host.Run("wait 1", "show EventBoard"));
        Assert.Contains("Bird(Clone)", host.Run("wait 1.5", "show RandomEvent"));
        Assert.Empty(host.Errors);
    }
}
