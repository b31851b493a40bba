using System.Collections.Generic;
using System.IO;
using Xunit;

// The splash, the loading scene and the main menu (settings, help, language, share) from the host, driven as a player.
public class MenuTests
{
    /// <summary>
    /// The splash and the loading take 7 s in all and end in scene 0, the menu.
    /// </summary>
    static HostSession AtMainMenu()
    {
        var host = new HostSession();
        Assert.Contains("scene 0", host.Run("wait 7"));
        return host;
    }

    [Fact]
    public void SplashGoesThroughLoadingToTheMainMenuButtons()
    {
        var host = new HostSession();
        // After 3 s the splash is still up; 4 s more pass through loading scene 4 to menu scene 0.
        Assert.DoesNotContain("scene", host.Run("wait 3"));
        string menu = host.Run("wait 4", "show");
        Assert.Contains("scene 4\nscene 0", menu.Replace("\r", ""));
        foreach (string button in new[] { "StarGame_Button [click]", "Setting_Button [click]", "Help_Button [click]" })
        {
            Assert.Contains(button, menu);
        }
    }

    [Fact]
    public void StartSavesTheFilesAndAsksForTheTutorialThenGame1OnceTheGuideIsDone()
    {
        var host = AtMainMenu();
        // A first start writes both save files and goes to scene 3, the tutorial.
        Assert.Contains("scene 3", host.Run("click StarGame_Button", "wait 3"));
        Assert.NotNull(host.File("PlayerData.txt"));
        Assert.NotNull(host.File("Setting.txt"));

        string[] settings = File.ReadAllLines(Path.Combine(host.Data, "Setting.txt"));
        // Clearing the tutorial flag by hand and restarting on the same folder sends the start
        // button to scene 1 instead.
        settings[8] = "False";
        File.WriteAllLines(Path.Combine(host.Data, "Setting.txt"), settings);
        var next = new HostSession(host.Data);
        next.Run("wait 7");
        Assert.Contains("scene 1", next.Run("click StarGame_Button", "wait 3"));
    }

    [Fact]
    public void SettingsChangeTheVolumesAndClosingWritesThem()
    {
        var host = AtMainMenu();
        host.Run("click Setting_Button", "slide BlackSoundSlider 0.3", "click AudioSoundSwitcher");
        // The float volume is compared to 3 decimal places.
        Assert.Equal(0.3f, (float)host.Static("GlobalClass", "m_fBlackAudioVolume"), 3);
        Assert.Equal(0f, (float)host.Static("GlobalClass", "m_fSoundVolume"));

        // Closing the panel writes the volumes to the file: 0.3, and 0 for the muted sound.
        host.Run("click SettingPanel/CloseButton");
        string[] settings = File.ReadAllLines(Path.Combine(host.Data, "Setting.txt"));
        Assert.Equal("0.3", settings[0]);
        Assert.Equal("0", settings[1]);
        Assert.DoesNotContain("SettingPanel", host.Run("show"));
    }

    [Fact]
    public void HelpPagesByButtonTabAndSwipeAndCloses()
    {
        var host = AtMainMenu();
        Assert.Contains("skin <UI_Shezhi_Changjianwenti_PIC_1>", host.Run("click Help_Button", "show HelpPanel"));
        // A leftward swipe of 200 goes to the next page and a rightward one goes back; a tab jumps
        // to its own set of pages.
        Assert.Contains("PIC_2", host.Run("swipe -200", "show HelpPanel/skin"));
        Assert.Contains("PIC_1", host.Run("swipe 200", "show HelpPanel/skin"));
        Assert.Contains("Daoju_PIC_1", host.Run("click table3", "show HelpPanel/skin"));
        Assert.Contains("no active object", host.Run("click HelpPanel/CloseButton", "show HelpPanel"));
    }

    [Fact]
    public void LanguageFillsTheChineseTextAndTheAccountTabSurvivesNoServer()
    {
        var host = AtMainMenu();
        // Nothing listens on the login port. The 3 s wait lets the account request fail, after
        // which the panel still shows its labels and the 100 coins.
        string panel = host.Run("click Setting_Button", "click UserInfoTab", "wait 3", "show S_UserInfoPanel");
        Assert.Contains("\"账号:\"", panel);
        Assert.Contains("m_goldCoin \"100\"", panel);
        Assert.Empty(host.Errors);
    }

    [Fact]
    public void AnalyticsStartAndAccountAreReported()
    {
        var host = AtMainMenu();
        var calls = (List<string>)host.Static("TalkingDataGA", "Calls");
        Assert.Contains(calls, call => call.StartsWith("OnStart ") && call.EndsWith(" Andriod_SM"));
        Assert.Contains("SetAccount User01", calls);
        host.Run("key Escape");
        Assert.Contains("OnEnd", calls);
    }
}
