/*
 * Each test starts a StandInServer and connects TCPClient to it with a Replies receiver, which
 * records each handled reply as a short string. The results are checked against the expected list.
 * TCPClient keeps its connection in static state, so the constructor logs out before connecting
 * and Dispose logs out before stopping the server. Exchange sends requests and waits until a given
 * number of bytes is available unread. It then calls NetUpdate once, so those bytes are handled in
 * a single read, and waits for the expected reply count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The rules the stand-in server and TCPClient rest on, through TCPClient's own senders and reader.
public class ProtocolTests : IDisposable
{
    class Replies : NetReciverBase
    {
        public readonly List<string> Got = new List<string>();
        /// <summary>
        /// Got is locked on each add because the waits poll its Count while replies may still be
        /// arriving.
        /// </summary>
        void Add(string reply) { lock (Got) Got.Add(reply); }
        public override void RCV_GAME_USER_LOGIN(tagAckUserLogin ack) { Add("login " + ack.nUserID); }
        public override void RCV_GAME_USER_CHECK_IN(tagAckUserCheckIn ack) { Add("check-in " + ack.nResult + " " + ack.nAwardGoldCoin); }
        public override void RCV_GAME_ACCEPT_CHALLENGE_RESULT(tagAckAcceptChallengeResult ack) { Add("outcome " + ack.nResult + " " + ack.nWinGoldCoin); }
        public override void RCV_GAME_QUERY_USER_CHALLENGE_PROFIT(tagAckQueryUserChallengeProfit ack) { Add("profit " + ack.nWinGoldCoin); }
    }

    readonly StandInServer m_server = new StandInServer();
    readonly TCPClient m_client;
    readonly Replies m_replies;

    public ProtocolTests()
    {
        m_server.Start();
        var go = new GameObject("TCPClient");
        m_client = go.AddComponent<TCPClient>();
        m_client.m_clsNetReciver = m_replies = go.AddComponent<Replies>();
        // Drops any connection a previous test left in the static client.
        TCPClient.NET_LOGOUT();
        m_client.ServerClient("127.0.0.1", m_server.Port);
    }

    public void Dispose()
    {
        TCPClient.NET_LOGOUT();
        m_server.Stop();
    }

    /// <summary>Sends, lets BYTES of replies gather unread, then reads them and waits for COUNT replies.</summary>
    List<string> Exchange(int bytes, int count, Action send)
    {
        send();
        // The wait gives up after 5 s without failing; a shortfall then shows up in the reply
        // assertions.
        SpinWait.SpinUntil(() => TCPClient.client.Available >= bytes, 5000);
        m_client.NetUpdate();
        SpinWait.SpinUntil(() => m_replies.Got.Count >= count, 5000);
        // Returns the shared list itself, not a copy.
        return m_replies.Got;
    }

    [Fact]
    public void CheckInOnceADayWithItsAwardAndSeveralRepliesInOneRead()
    {
        // a login reply (84 bytes) and two check-in replies (16 each) reach one read
        var got = Exchange(84 + 16 + 16, 3, () =>
        {
            TCPClient.SEND_GAME_LOGIN("machine-a", "123123");
            TCPClient.SEND_QUERY_USER_CHECK_IN(1);
            TCPClient.SEND_QUERY_USER_CHECK_IN(1);
        });
        // The first check-in of the day gets result 1 and 5 coins; the second gets −3 and nothing.
        Assert.Equal(new[] { "login 1", "check-in 1 5", "check-in -3 0" }, got);
    }

    [Fact]
    public void ChallengeOutcomeComesFromTheTwoKillCounts()
    {
        // With 0 bytes the first wait passes at once; eight replies are awaited: four logins,
        // three outcomes and the profit.
        var got = Exchange(0, 8, () =>
        {
            foreach (string machine in new[] { "a", "b", "c", "d" }) TCPClient.SEND_GAME_LOGIN(machine, "123123");
            // user 1 kills 5 against each of 2, 3 and 4, who kill 6, 5 and 4
            for (int rival = 2; rival <= 4; rival++)
            {
                TCPClient.SEND_QUERY_CHALLENGE(1, rival);
                TCPClient.SEND_QUERY_CHALLENGE_RESULT(1, rival, 5);
                TCPClient.SEND_QUERY_ACCEPT_CHALLENGE(rival - 1, rival);
                TCPClient.SEND_QUERY_ACCEPT_CHALLENGE_RESULT(rival - 1, rival, 8 - rival);
            }
            m_client.SEND_QUERY_USER_CHALLENGE_PROFIT(1);
        });
        // The four login replies are skipped. Rival 2 kills 6 against 5 (outcome 1, 20 coins),
        // rival 3 ties at 5 (3, 10) and rival 4 kills 4 (2, 0); the profit is 20 + 10 + 0 = 30.
        Assert.Equal(new[] { "outcome 1 20", "outcome 3 10", "outcome 2 0", "profit 30" }, got.GetRange(4, 4));
    }

    [Fact]
    public void AReplySplitOverReadsIsJoinedWithTheRepliesBeforeAndAfterIt()
    {
        // a peer that sends three check-in replies (16 bytes each) cut as 16+10, 6+4 and 12
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        TCPClient.NET_LOGOUT();
        m_client.ServerClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        using TcpClient peer = listener.AcceptTcpClient();
        listener.Stop();
        var replies = new MemoryStream();
        var writer = new BinaryWriter(replies);
        for (int award = 5; award <= 7; award++)
        {
            // Each reply is 16 bytes: the head, then a result of 1 and the award as two 4-byte
            // ints.
            NetComment.WriteHead(writer, new BMHEADER(16, NetComment.GAME_USER_CHECK_IN));
            writer.Write(1);
            writer.Write(award);
        }
        byte[] bytes = replies.ToArray();
        // Called once before any byte is written; the waits below rely on later bytes being read
        // without another call.
        m_client.NetUpdate();
        int sent = 0;
        // Each pair is bytes to write and replies expected so far. After 26 bytes one reply is
        // complete, with 10 left over. At 36 there are two, with 4 bytes of the third waiting. At
        // 48 all three are complete.
        foreach (int[] part in new[] { new[] { 26, 1 }, new[] { 10, 2 }, new[] { 12, 3 } })
        {
            peer.GetStream().Write(bytes, sent, part[0]);
            sent += part[0];
            SpinWait.SpinUntil(() => m_replies.Got.Count >= part[1], 5000);
        }
        Assert.Equal(new[] { "check-in 1 5", "check-in 1 6", "check-in 1 7" }, m_replies.Got);
    }
}
