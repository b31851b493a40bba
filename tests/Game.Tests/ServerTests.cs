/*
 * Drives a hosted game session as a player against a local server. The constructor starts the
 * server and Dispose stops it, so every test gets its own. AccountTab builds a session aimed at
 * the server's login port and bill address, fixes the device id and opens the user info tab. One
 * test covers the logged-in panel, the saved player id and nickname success and refusal. The other
 * starts with no server and follows the connection board through timeout, reconnect, a lost
 * connection and a fresh login.
 */
using System;
using Xunit;

// The account tab and the connection board from the host against the stand-in servers, driven as a player.
public class ServerTests : IDisposable
{
    /// <summary>
    /// Port carries the login connection and BillPort the bill address given to the session.
    /// </summary>
    readonly StandInServer m_server = new StandInServer();

    public ServerTests() { m_server.Start(); }

    public void Dispose() { m_server.Stop(); }

    HostSession AccountTab(string device)
    {
        var host = new HostSession(loginPort: m_server.Port, bill: "127.0.0.1:" + m_server.BillPort);
        // The device id becomes the account number and first nickname shown in the panel, so each
        // device string logs in as a separate account.
        host.SetStatic("UnityEngine.SystemInfo", "deviceUniqueIdentifier", device);
        host.Run("wait 7", "click Setting_Button", "click UserInfoTab");
        return host;
    }

    [Fact]
    public void AccountLogsInShowsTheUserAndSavesANewNicknameOrShowsItsRefusal()
    {
        var host = AccountTab("device-a");
        // The panel is polled until the account number appears, because it is filled only after
        // the server answers.
        string panel = host.Until("show S_UserInfoPanel", "m_accountNumber \"device-a\"");
        foreach (string shown in new[] { "Input input=\"device-a\"", "m_accountNumber \"device-a\"", "m_currentLevel \"LV1\"", "m_goldCoin \"100\"", "m_saveBtn [click]" })
        {
            Assert.Contains(shown, panel);
        }
        // a new player's id from the server is written at once
        host.Run("frames 1");
        // Index 9 of PlayerData.txt holds the id the server gave, "1", which is written one frame
        // later without any save.
        Assert.Equal("1", System.IO.File.ReadAllLines(System.IO.Path.Combine(host.Data, "PlayerData.txt"))[9]);
        host.Run("type S_UserInfoPanel/Input Bob", "click m_saveBtn");
        Assert.Contains("修改昵称成功！", host.Until("show BoardMsgPos", "修改昵称成功！"));
        Assert.Contains("Bob", host.File("PlayerData.txt"));
        Assert.Contains("input=\"Bob\"", host.Run("click SettingPanel/CloseButton", "click Setting_Button", "click UserInfoTab", "show S_UserInfoPanel"));

        // a nickname longer than 12 characters is shown cut, and saving it unedited sends nothing
        var other = AccountTab("device-b-of-a-long-name");
        // The 23-character device id is shown cut to its first 12 characters, "device-b-of-".
        other.Until("show S_UserInfoPanel", "m_accountNumber \"device-b-of-\"");
        // Saving the unedited text sends no request, so even after a second the board has no
        // MsgText.
        Assert.DoesNotContain("MsgText", other.Run("click m_saveBtn", "wait 1", "show BoardMsgPos"));
        other.Run("type S_UserInfoPanel/Input Bob", "click m_saveBtn");
        // The second account's rename is refused, and its PlayerData.txt holds no "Bob"; File may
        // return null, hence the empty-string fallback.
        Assert.Contains("修改昵称失败！", other.Until("show BoardMsgPos", "修改昵称失败！"));
        Assert.DoesNotContain("Bob", other.File("PlayerData.txt") ?? "");
    }

    [Fact]
    public void ConnectionBoardTimesOutToReconnectAndLogsInOnceTheServerRuns()
    {
        // The port is kept before stopping, so the session dials a port with no listener, and the
        // same port is reused for the servers started later.
        int port = m_server.Port;
        m_server.Stop();
        var host = new HostSession(loginPort: port);
        string board = host.Run("wait 7", "click Setting_Button", "click UserInfoTab", "wait 1", "show Net_Conect_Board");
        Assert.Contains("ConnectAnimSprite <UI_Connecting>", board);
        // Right after the tab opens, only the connecting animation shows; the reconnect button
        // comes later.
        Assert.DoesNotContain("ReConnect_Button", board);
        // the engine calls OnGUI more than once a frame (layout, repaint); the timeout counts frames
        for (int i = 0; i < 150; i++)
        {
            // Two OnGUI calls per frame over 150 frames make 300 calls, yet the reconnect button
            // is still absent, showing that the timeout counts frames, not OnGUI calls; only the
            // later ten-second wait brings it up.
            host.Send("Net_Conect_Board", "NetConectBoard", "OnGUI");
            host.Send("Net_Conect_Board", "NetConectBoard", "OnGUI");
            host.Run("frames 1");
        }
        Assert.DoesNotContain("ReConnect_Button", host.Run("show Net_Conect_Board"));
        Assert.Contains("ReConnect_Button [click]", host.Run("wait 10", "show Net_Conect_Board"));
        Assert.Contains("网络连接失败", host.Run("show NetStateInfo"));

        // Closing the board deactivates it and leaves TCPClient in DisConnect.
        Assert.Contains("no active object", host.Run("click Close_Button", "show Net_Conect_Board"));
        Assert.Equal("DisConnect", host.Static("TCPClient", "m_NetSate").ToString());

        // Reopening the tab with no server and waiting 11 seconds times out again and brings the
        // reconnect button back.
        host.Run("click SettingPanel/CloseButton", "click Setting_Button", "click UserInfoTab", "wait 11");
        Assert.Contains("ReConnect_Button", host.Run("show Net_Conect_Board"));
        var server = new StandInServer(port);
        server.Start();
        try
        {
            host.Run("click ReConnect_Button");
            Assert.Contains("no active object", host.Until("show Net_Conect_Board", "no active object"));
            Assert.Equal("GameLogined", host.Static("TCPClient", "m_NetSate").ToString());

            // the server goes away: the connection is lost, and the account tab logs in again
            server.Stop();
            // One second is enough for the client to notice the stopped server; reopening the tab,
            // not the reconnect button, then logs in again.
            host.Run("wait 1");
            Assert.Equal("DisConnect", host.Static("TCPClient", "m_NetSate").ToString());
            server = new StandInServer(port);
            server.Start();
            host.Run("click SettingPanel/CloseButton", "click Setting_Button", "click UserInfoTab");
            Assert.Contains("no active object", host.Until("show Net_Conect_Board", "no active object"));
            Assert.Equal("GameLogined", host.Static("TCPClient", "m_NetSate").ToString());
        }
        finally { server.Stop(); }
    }
}
