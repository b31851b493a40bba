// Stand-in for the game's login, game and bill servers: answers each request that TCPClient sends, in
// the byte layout that TCPClient reads, from what it was sent and what it remembers while it runs (in
// memory). The login server names this same listener as the game server; the bill server listens on a
// second port and answers unpaid unless a test sets BillAnswersPaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class StandInServer
{
    /// <summary>A bill as the bill server got it; Money as sent (hundredths).</summary>
    public class Bill { public int PlatformID; public string Number; public int Money; }

    class User
    {
        public int Id, CheckIns, Kills, LastKills, Profit;
        public string Machine, Nick;
        public DateTime LastCheckIn, Week;
        public bool AwardPaid;
    }

    class Challenge { public long Id; public int From, To, FromKills = -1, ToKills = -1; public DateTime Day; }

    readonly int m_port, m_billPort;
    TcpListener m_game, m_billListener;
    readonly List<TcpClient> m_open = new List<TcpClient>();
    readonly List<User> m_users = new List<User>();
    readonly List<Challenge> m_challenges = new List<Challenge>();

    public readonly List<Bill> Bills = new List<Bill>();
    public bool BillAnswersPaid { get; set; }
    /// <summary>The server's clock, for the day of a check-in and the week of the ranks.</summary>
    public Func<DateTime> Clock = () => DateTime.Now;

    /// <summary>Milliseconds before each login or game reply, as over a network.</summary>
    const int Latency = 30;
    public int Port { get { return ((IPEndPoint)m_game.LocalEndpoint).Port; } }
    public int BillPort { get { return ((IPEndPoint)m_billListener.LocalEndpoint).Port; } }

    /// <summary>Port 0 takes a free port.</summary>
    public StandInServer(int port = 0, int billPort = 0)
    {
        m_port = port;
        m_billPort = billPort;
    }

    public void Start()
    {
        m_game = Listen(m_port, Serve);
        m_billListener = Listen(m_billPort, ServeBill);
    }

    public void Stop()
    {
        m_game.Stop();
        m_billListener.Stop();
        lock (m_open) foreach (TcpClient client in m_open) client.Close();
    }

    TcpListener Listen(int port, Action<Stream> serve)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Background(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (m_open) m_open.Add(client);
                Background(() => { using (client) serve(client.GetStream()); });
            }
        });
        return listener;
    }

    /// <summary>A thread that ends quietly when its socket closes or the listener stops.</summary>
    static void Background(Action run)
    {
        new Thread(() =>
        {
            try { run(); }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }) { IsBackground = true }.Start();
    }

    /// <summary>Login and game requests: an 8-byte header whose length counts the whole message.</summary>
    void Serve(Stream stream)
    {
        var reader = new BinaryReader(stream);
        while (true)
        {
            BMHEADER head = NetComment.ReadHead(reader);
            var request = new BinaryReader(new MemoryStream(reader.ReadBytes(head.wLength - BMHEADER.SizeOf())));
            var reply = new MemoryStream();
            var writer = new BinaryWriter(reply);
            NetComment.WriteHead(writer, new BMHEADER(0, head.wType));
            lock (m_users) Answer(head.wType, request, writer);
            byte[] bytes = reply.ToArray();
            BitConverter.TryWriteBytes(bytes.AsSpan(0, 2), (ushort)bytes.Length);
            // a network's delay: the client handles one reply a frame and clears it after handling
            Thread.Sleep(Latency);
            if (bytes.Length > BMHEADER.SizeOf()) stream.Write(bytes, 0, bytes.Length);
        }
    }

    DateTime Today { get { return Clock().Date; } }

    void Answer(ushort type, BinaryReader r, BinaryWriter w)
    {
        DateTime week = Today.AddDays(-(((int)Today.DayOfWeek + 6) % 7));
        foreach (User each in m_users.Where(each => each.Week != week))
        {
            each.LastKills = each.Week == week.AddDays(-7) ? each.Kills : -1;
            each.Kills = 0;
            each.Week = week;
            each.AwardPaid = false;
        }
        User user;
        Challenge challenge;
        switch (type)
        {
            case NetComment.LOGIN_USER_QUERY_GAME_SERVER_POS:
                w.Write(Port);
                Text(w, "127.0.0.1", 32);
                w.Write(new byte[128]);
                break;
            case NetComment.GAME_HEART_BEAT:
                w.Write(r.ReadInt64());
                break;
            case NetComment.GAME_USER_LOGIN:
                string machine = NetComment.NetCharToString(NetComment.ReadChars(r, COMM.BM_BUFLEN_UUID * 2));
                user = m_users.Find(u => u.Machine == machine);
                if (user == null) m_users.Add(user = new User { Id = m_users.Count + 1, Machine = machine, Nick = machine, Week = week, LastKills = -1 });
                w.Write((int)NET_HERBCODE.HCODE_USER_LOGIN_SUCC);
                Text(w, user.Nick, 64);
                w.Write(user.Id);
                w.Write(1);
                break;
            case NetComment.GAME_CHANGE_USER_INFO:
                user = ById(r.ReadInt32());
                string nick = NetComment.NetCharToString(NetComment.ReadChars(r, COMM.BM_BUFLEN_NICKNAME * 2)).Trim();
                bool refused = user == null || nick == "" || m_users.Any(u => u != user && u.Nick == nick);
                if (!refused) user.Nick = nick;
                w.Write(refused ? -1 : 1);
                break;
            case NetComment.GAME_USER_CHECK_IN:
                user = ById(r.ReadInt32());
                int result = user == null ? -1 : user.LastCheckIn == Today ? -3 : 1;
                int award = 0;
                if (result == 1)
                {
                    user.LastCheckIn = Today;
                    user.CheckIns++;
                    for (int i = 0; i < SignInPanle.s_AwardList.GetLength(0); i++)
                    {
                        if (user.CheckIns >= SignInPanle.s_AwardList[i, 0]) award = SignInPanle.s_AwardList[i, 1];
                    }
                }
                w.Write(result);
                w.Write(award);
                break;
            case NetComment.GAME_QUERY_USER_THIS_WEEK_RANK:
                user = ById(r.ReadInt32());
                int rank = ThisWeek().IndexOf(user) + 1;
                w.Write(user == null ? -1 : 1);
                w.Write(rank);
                w.Write(user == null ? 0 : user.Kills);
                w.Write(Math.Max(0, rank - 1) / 20);
                break;
            case NetComment.GAME_QUERY_THIS_WEEK_RANK_LIST:
                int viewer = r.ReadInt32(), first = r.ReadInt32() * 20;
                List<User> list = ThisWeek();
                w.Write(1);
                for (int i = first; i < first + 20; i++)
                {
                    user = i < list.Count ? list[i] : null;
                    challenge = user == null ? null : Between(viewer, user.Id);
                    bool mine = challenge != null && challenge.From == viewer;
                    w.Write(i + 1);
                    w.Write(user == null ? 0 : user.Id);
                    Text(w, user == null ? "" : user.Nick, 64);
                    w.Write(user == null ? 0 : user.Kills);
                    w.Write(user == null || user.Id == viewer ? 0 : challenge == null ? 1 : challenge.ToKills >= 0 ? 4 : mine || challenge.FromKills < 0 ? 2 : 3);
                    w.Write(challenge == null ? 0L : challenge.Id);
                    w.Write(challenge == null ? 0 : Math.Max(0, mine ? challenge.FromKills : challenge.ToKills));
                    w.Write(challenge == null ? 0 : Math.Max(0, mine ? challenge.ToKills : challenge.FromKills));
                }
                break;
            case NetComment.GAME_QUERY_USER_LAST_WEEK_RANK:
                user = ById(r.ReadInt32());
                rank = LastWeek().IndexOf(user) + 1;
                w.Write(rank > 0 ? 1 : 2);
                LastWeekEntry(w, rank, rank > 0 ? user : null, rank > 0 && !user.AwardPaid);
                if (rank > 0) user.AwardPaid = true;
                break;
            case NetComment.GAME_QUERY_LAST_WEEK_TOP_RANK_LIST:
                r.ReadInt32();
                list = LastWeek();
                w.Write(1);
                for (int i = 0; i < 20; i++) LastWeekEntry(w, i + 1, i < list.Count ? list[i] : null, true);
                break;
            case NetComment.GAME_QUERY_USER_CHALLENGE_PROFIT:
                user = ById(r.ReadInt32());
                w.Write(user == null ? -1 : 1);
                w.Write(user == null ? 0 : user.Profit);
                if (user != null) user.Profit = 0;
                break;
            case NetComment.GAME_CHALLENGE:
                int from = r.ReadInt32(), to = r.ReadInt32();
                result = ById(from) == null || ById(to) == null ? -1 : from == to ? -5 : Between(from, to) != null ? -2 : 1;
                if (result == 1) m_challenges.Add(new Challenge { Id = m_challenges.Count + 1, From = from, To = to, Day = Today });
                w.Write(result);
                break;
            case NetComment.GAME_CHALLENGE_RESULT:
                from = r.ReadInt32();
                to = r.ReadInt32();
                int kills = r.ReadInt32();
                challenge = Between(from, to);
                result = challenge == null || challenge.From != from || challenge.FromKills >= 0 ? -1 : 1;
                if (result == 1)
                {
                    challenge.FromKills = kills;
                    ById(from).Kills += kills;
                }
                w.Write(result);
                break;
            case NetComment.GAME_ACCEPT_CHALLENGE:
                challenge = ById(r.ReadInt64());
                user = ById(r.ReadInt32());
                w.Write(challenge != null && user != null && challenge.To == user.Id && challenge.FromKills >= 0 && challenge.ToKills < 0 ? 1 : -2);
                break;
            case NetComment.GAME_ACCEPT_CHALLENGE_RESULT:
                challenge = ById(r.ReadInt64());
                user = ById(r.ReadInt32());
                kills = r.ReadInt32();
                if (challenge == null || user == null || challenge.To != user.Id || challenge.FromKills < 0 || challenge.ToKills >= 0)
                {
                    w.Write(-3);
                    w.Write(0);
                    break;
                }
                challenge.ToKills = kills;
                user.Kills += kills;
                // 1 the one who accepted won (20 coins), 2 lost (the challenger's profit gets 20), 3 a draw (10 each)
                result = kills > challenge.FromKills ? 1 : kills < challenge.FromKills ? 2 : 3;
                ById(challenge.From).Profit += result == 2 ? 20 : result == 3 ? 10 : 0;
                w.Write(result);
                w.Write(result == 1 ? 20 : result == 3 ? 10 : 0);
                break;
        }
    }

    User ById(int id) { return m_users.Find(u => u.Id == id); }

    Challenge ById(long id) { return m_challenges.Find(c => c.Id == id); }

    /// <summary>The pair's open challenge or today's: two users challenge each other once a day.</summary>
    Challenge Between(int a, int b)
    {
        return m_challenges.LastOrDefault(c => (c.From == a && c.To == b || c.From == b && c.To == a) && (c.ToKills < 0 || c.Day == Today));
    }

    List<User> ThisWeek() { return m_users.OrderByDescending(u => u.Kills).ThenBy(u => u.Id).ToList(); }

    List<User> LastWeek() { return m_users.Where(u => u.LastKills >= 0).OrderByDescending(u => u.LastKills).ThenBy(u => u.Id).ToList(); }

    /// <summary>Last week's top 20 share an award by rank.</summary>
    static void LastWeekEntry(BinaryWriter w, int rank, User user, bool award)
    {
        w.Write(rank);
        w.Write(user == null ? 0 : user.Id);
        Text(w, user == null ? "" : user.Nick, 64);
        w.Write(user == null ? 0 : user.LastKills);
        w.Write(user != null && award && rank <= 20 ? (21 - rank) * 10 : 0);
    }

    /// <summary>UTF-16 text in a fixed field of BYTES bytes, NUL-padded.</summary>
    static void Text(BinaryWriter w, string text, int bytes)
    {
        var field = new byte[bytes];
        Encoding.Unicode.GetBytes(text, 0, Math.Min(text.Length, bytes / 2), field, 0);
        w.Write(field);
    }

    /// <summary>Bill requests: six ints, then account, machine code and bill number as UTF-16, ended by "}".</summary>
    void ServeBill(Stream stream)
    {
        var r = new BinaryReader(stream);
        while (true)
        {
            r.ReadInt32();
            var bill = new Bill { PlatformID = r.ReadInt32() };
            r.ReadInt32();
            bill.Money = r.ReadInt32();
            int skip = (r.ReadInt32() + r.ReadInt32()) * 2;
            r.ReadBytes(skip);
            var number = new StringBuilder();
            for (char c; (c = (char)r.ReadUInt16()) != '}';) number.Append(c);
            bill.Number = number.ToString();
            lock (Bills) Bills.Add(bill);
            var reply = new MemoryStream();
            var w = new BinaryWriter(reply);
            NetComment.WriteHead(w, new BMHEADER((ushort)(BMHEADER.SizeOf() + 8), NetComment.GAME_ACCEPT_RECHARGE_RESULT));
            w.Write(BillAnswersPaid ? 1 : -1);
            w.Write(0);
            stream.Write(reply.ToArray(), 0, (int)reply.Length);
        }
    }
}
