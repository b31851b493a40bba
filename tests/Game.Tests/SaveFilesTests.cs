/*
 * Checks that the game's save files round-trip through static state. Adding a GlobalClass
 * component in a fresh data directory makes it read its files, or write them when they are
 * missing. SaveAllFiles writes the current static fields, and ReadAllFiles loads them back. The
 * fields are shared statics, so each test points Application.persistentDataPath at its own
 * temporary directory before it creates anything.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Save and restore, the files: GlobalClass reads the five save files at start and writes them on save.
public class SaveFilesTests
{
    [Fact]
    public void ValuesChangedInPlaySurviveSaveAndNextStart()
    {
        string dir = Directory.CreateTempSubdirectory("coins-files").FullName;
        // The component reads and creates its files under this path, so the path is set before the
        // component is added.
        Application.persistentDataPath = dir;

        // With an empty directory, startup keeps the default 100 coins and 500 pool coins and
        // creates the files checked below.
        new GameObject("GlobalClass").AddComponent<GlobalClass>();

        Assert.Equal(100, PlayerData.g_tagPlayerData.m_nMyCoins);
        Assert.Equal(500, PlayerData.g_tagPlayerData.m_nPoolCoins);
        Assert.True(TxtSetingFile.g_bShowUserGuide);
        foreach (var name in new[] { "Setting.txt", "PlayerData.txt", "PlayerItemData.txt", "AchievementData.txt" })
        {
            Assert.True(File.Exists(Path.Combine(dir, name)), name);
        }

        GlobalClass.SaveAllFiles();
        string settings = Path.Combine(dir, "Setting.txt");
        string[] lines = File.ReadAllLines(settings);
        // Indices 2 and 3 of Setting.txt are read as the server IP and port: after ReadAllFiles
        // they show up in TCPClient.g_strIP and g_nPort, which the end of the test checks.
        lines[2] = "127.0.0.1";
        lines[3] = "4455";
        File.WriteAllLines(settings, lines);
        GlobalClass.ReadAllFiles();

        PlayerData.g_tagPlayerData.m_nMyCoins = 321;
        PlayerData.g_tagPlayerData.nCurLevel = 4;
        PlayerData.m_tagLoginUserData.m_strNickName = "Piper";
        GlobalStatistics.m_tagIntensifyItemData.nFire_Coin_Lv = 3;
        AchievementDataFile.GetData()[2].nCurCount = 17;
        GlobalClass.SaveAllFiles();

        // Each changed value, and g_strIP, is cleared before reading, so the asserts prove the
        // values came from the files and not from leftover statics.
        PlayerData.g_tagPlayerData.m_nMyCoins = 0;
        PlayerData.g_tagPlayerData.nCurLevel = 0;
        PlayerData.m_tagLoginUserData.m_strNickName = "";
        GlobalStatistics.m_tagIntensifyItemData.nFire_Coin_Lv = 0;
        AchievementDataFile.GetData()[2].nCurCount = 0;
        TCPClient.g_strIP = "";
        GlobalClass.ReadAllFiles();

        Assert.Equal(321, PlayerData.g_tagPlayerData.m_nMyCoins);
        Assert.Equal(4, PlayerData.g_tagPlayerData.nCurLevel);
        Assert.Equal("Piper", PlayerData.m_tagLoginUserData.m_strNickName);
        Assert.Equal(3, GlobalStatistics.m_tagIntensifyItemData.nFire_Coin_Lv);
        Assert.Equal(17, AchievementDataFile.GetData()[2].nCurCount);
        Assert.Equal("127.0.0.1", TCPClient.g_strIP);
        Assert.Equal(4455, TCPClient.g_nPort);
    }

    [Fact]
    public void AFileThatAFirstRunMadeAndNeverWroteIsMadeAgain()
    {
        string dir = Directory.CreateTempSubdirectory("coins-files").FullName;
        Application.persistentDataPath = dir;
        // An empty PlayerData.txt models a file that a first run created but never filled; after
        // the save, index 11 must hold the coin count 321.
        File.WriteAllText(Path.Combine(dir, "PlayerData.txt"), "");
        new GameObject("GlobalClass").AddComponent<GlobalClass>();
        PlayerData.g_tagPlayerData.m_nMyCoins = 321;
        GlobalClass.SaveAllFiles();
        Assert.Equal("321", File.ReadAllLines(Path.Combine(dir, "PlayerData.txt"))[11]);

        // a binary save file, the same way
        File.WriteAllText(Path.Combine(dir, "BaseDataFile.txt"), "");
        var file = new GameObject("BaseDataFile").AddComponent<BaseDataFile>();
        // The binary file follows the same order: Init, then ReadFile on the empty file, then
        // WriteFile; a second Init and ReadFile bring nCurLevel 7 back after it was cleared.
        file.Init("BaseDataFile", false);
        file.ReadFile();
        PlayerData.g_tagPlayerData.nCurLevel = 7;
        file.WriteFile();
        PlayerData.g_tagPlayerData.nCurLevel = 0;
        file.Init("BaseDataFile", false);
        file.ReadFile();
        Assert.Equal(7, PlayerData.g_tagPlayerData.nCurLevel);
    }
}
