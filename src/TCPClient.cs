/*
 * Keeps one TCP connection at a time to a login server, a game server or a billing server, driven
 * by the static NET_STATE machine that Update steps once per frame. A session dials the login
 * server and sends its query. The reply names the game server, so the client closes the login
 * connection, dials that address and sends the game login. The billing server is reached by a
 * separate path that starts from the Bill state. Reading runs as a chain of BeginRead callbacks
 * off the main thread: ReadComplete hands each chunk to ReadNetDate, which rebuilds messages split
 * across reads, decodes them by header type and passes them to m_clsNetReciver. The SEND_ methods
 * serialize requests through NetComment and write them synchronously to the shared static stream,
 * and OnGUI can draw a debug panel that fires the same requests with test values.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Text;
using System.IO;
using cn.sharesdk.unity3d;

/// <summary>
/// Most of the state is static, so the connection, the buffers and the log text are shared by every
/// instance and by callers of the static methods; the instance fields hold the receiver, the status
/// board and the debug panel's layout.
/// </summary>
public class TCPClient : MonoBehaviour
{
    /// <summary>
    /// Receives every decoded reply: ReadNetDate calls its RCV_ methods on the thread of the read
    /// callback, not on the main thread. Start only logs when it is unset and still passes it on to
    /// the board.
    /// </summary>
    public NetReciverBase m_clsNetReciver = null;
    /// <summary>
    /// Status board looked up by scene path in Start and hidden there; Update shows it whenever
    /// g_bShowNetInfo is raised.
    /// </summary>
    private NetConectBoard m_clsNetBoarder = null;
    /// <summary>
    /// Receive buffer, replaced by ServerClient for each connection; every read fills it from
    /// offset 0, and ReadNetDate may move the bytes that follow a split message's last part to its
    /// front.
    /// </summary>
    public static byte[] buffer;
    /// <summary>
    /// Header of the message being parsed; while a split message is being collected, its wLength is
    /// the full length still awaited.
    /// </summary>
    private static BMHEADER s_Header;
    /// <summary>
    /// Collects a message spread over several reads; its length also caps the header length
    /// ReadNetDate accepts.
    /// </summary>
    private static byte[] s_Oldbuffer;
    /// <summary>
    /// Size of each read and of the split-message buffer, so no message longer than 8192 bytes is
    /// accepted.
    /// </summary>
    private const int BufferSize = 8192;
    /// <summary>
    /// Toggled with the N key; OnGUI draws the debug panel only while it is true.
    /// </summary>
    public static bool m_bShowDebugDialog = false;
    /// <summary>
    /// Request flag raised by NET_AUTO_LOGIN and NET_AUTO_LOGIN_BILL_SEVER; Update shows the board
    /// and lowers it, but only in states other than DisConnect.
    /// </summary>
    public static bool g_bShowNetInfo = false;
    private static bool m_bUpdatePoolPointToUI = false;
    /// <summary>
    /// Stays -1 until SetPoolPointByIndex stores a value for index 1.
    /// </summary>
    private static long m_nNetPoolPoint = -1;
    /// <summary>
    /// Offset in buffer of the next message of the current read: ReadComplete resets it to 0 before
    /// each chunk and ReadNetDate adds each handled message's wLength.
    /// </summary>
    public static int m_nReadLength;
    /// <summary>
    /// Counts ReadNetDate calls; OnClient clears Message once the count passes 20.
    /// </summary>
    private static int m_nMessageCount = 0;
    /// <summary>
    /// True while a message is being collected in s_Oldbuffer; s_nStartIndex then counts the bytes
    /// collected so far.
    /// </summary>
    private static bool s_bIsShotNetPag = false;
    private static int s_nStartIndex = 0;
    /// <summary>
    /// The current connection and its stream, shared by every SEND_ method; CloseNetwork closes
    /// them but leaves the references in place until ServerClient replaces them.
    /// </summary>
    public static TcpClient client;
    public static NetworkStream streamToServer = null;
    private Vector2 scrollPosition;
    /// <summary>
    /// Log text shown in the debug panel; it is appended to from the main thread and from the read
    /// callback alike.
    /// </summary>
    public static string Message = string.Empty;
    private string inputMessage = "1";
    private int m_nCount = 0;
    /// <summary>
    /// True once NetUpdate has started the read chain of the current connection. ConnectSevers,
    /// ConnectGameSever, NET_AUTO_LOGIN, NET_AUTO_LOGIN_BILL_SEVER, NET_LOGOUT and the S key clear
    /// it; that lets NetUpdate start a new chain and tells ReadComplete's catch that the closing
    /// was expected.
    /// </summary>
    private static bool m_bIsStart = false;

    //	Login Server
    public static string g_strIP = "203.0.113.10";
    /// <summary>
    /// Login server endpoint, dialled in the Connect state and by the panel's Login button.
    /// </summary>
    public static int g_nPort = 3344;

    //Bill Server
    public static string g_strBillIP = "203.0.113.10";
    /// <summary>
    /// Billing server endpoint, dialled in the Bill state.
    /// </summary>
    public static int g_nBillPort = 9050;
    //game Server
    public static string g_strGameIP;
    public static int g_nGamePort;
    /// <summary>
    /// Last login-server reply; its btData block is sent back unchanged inside SEND_GAME_LOGIN.
    /// </summary>
    private static tagAckLoginUserQueryGameServerPos g_GameServerData = new tagAckLoginUserQueryGameServerPos(true);
    /// <summary>
    /// Raised by the login reply handler on the read callback's thread; Update writes the player
    /// file on the main thread and lowers it.
    /// </summary>
    public static bool m_bWriteFile = false;

    //网络状态
    public enum NET_STATE
    {
        DisConnect,             //失去连接
        Connect,                //已经连接
        LoginConect,            //登录连接
        LoginDisconnect,        //登录连接
        Game,                   //游戏服务器IP
        GameConect,             //游戏服务器连接
        GameRegisteSucced,      //游戏服务器注册成功
        GameLoginWaiting,       //等待
        GameLogined,            //游戏服务器登录
        CONNECT_TIME_OUT,       //超时
        //
        Bill,		            //充值服务器IP
        BillConect,	            //充值服务器连接
        BillProcess,	        //准备充值
    }


    /// <summary>
    /// Current step of the connection sequence. Update, ServerClient and the close methods write it
    /// on the main thread, while ReadNetDate and ReadComplete's catch write it from the read
    /// callback (LoginDisconnect, GameLogined, DisConnect).
    /// </summary>
    protected static NET_STATE m_NetSate = NET_STATE.DisConnect;

    public static NET_STATE GetNetState() { return m_NetSate; }
    /// <summary>
    /// Logs each change at error level before storing it; the direct writes to m_NetSate inside
    /// this class skip this log.
    /// </summary>
    public static void SetNetState(NET_STATE eState)
    {
        UnityEngine.Debug.LogError("SetNetState::" + eState);
        m_NetSate = eState;
    }

    void Awake()
    {
       
    }

    /// <summary>
    /// Looks the board up by its fixed path under the UI root, so the scene must contain it when
    /// Start runs; the board is given the receiver even when it is unset.
    /// </summary>
    void Start()
    {                
        if (m_clsNetBoarder == null)
        {
            m_clsNetBoarder = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/Net_Conect_Board").GetComponent<NetConectBoard>();
            m_clsNetBoarder.Show(false);
        }

        if (m_clsNetReciver == null)
        {
            Debug.LogError("m_clsNetReciver is NULL!");
        }
        m_clsNetBoarder.SetNetReciever(m_clsNetReciver);
        

        
    }

    /// <summary>
    /// Acts only for a player without an id (-1). The machine name becomes the app id on iOS or the
    /// device identifier on Android, and stays as it was on other platforms. Login and game login
    /// then send this name as the user's UUID.
    /// </summary>
    void getAppID()
    {
        if (PlayerData.m_tagLoginUserData.m_nUserId == -1)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                PlayerData.m_tagLoginUserData.m_strMachineName = IphoneOperation.GetAppId();
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                PlayerData.m_tagLoginUserData.m_strMachineName = SystemInfo.deviceUniqueIdentifier;
            } 
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Debug key: restarts the login sequence from Connect without closing the open connection;
        // ServerClient closes it on the next frame before dialling.
        if (Input.GetKeyDown(KeyCode.S))
        {
            m_bIsStart = false;
            m_NetSate = NET_STATE.Connect;
        }

        // Debug key that shows or hides the test panel.
        if (Input.GetKeyDown(KeyCode.N))
        {
            m_bShowDebugDialog = !m_bShowDebugDialog;
        }

        if (m_nCount > 10)
        {
            m_nCount = 0;
            Message = "Message Clear\n";
        }

        if (m_bUpdatePoolPointToUI)
        {          
            m_bUpdatePoolPointToUI = false;
        }

        // In DisConnect the frame ends here, so a pending board request or file write waits until
        // the state changes.
        if (m_NetSate == NET_STATE.DisConnect)
        {
            return;
        }

        switch (m_NetSate)
        {
            // Dials the login server; TcpClient.Connect blocks the frame until it succeeds or
            // fails, leaving LoginConect or DisConnect.
            case NET_STATE.Connect:
                getAppID();
                ServerClient(g_strIP, g_nPort);
                break;
            // NetUpdate starts the read chain once. SEND_LOGIN runs on every frame spent in this
            // state, until the reply handler moves the state to LoginDisconnect or a failed send
            // drops it to DisConnect.
            case NET_STATE.LoginConect:
                NetUpdate();
                SEND_LOGIN(PlayerData.m_tagLoginUserData.m_strMachineName, 0);
                break;
            // Set by the login reply on the read thread; the login connection is closed and the
            // game server dialled here, on the main thread.
            case NET_STATE.LoginDisconnect:
                ConnectGameSever();
                break;
            case NET_STATE.Game:
                ServerClient(g_strGameIP, g_nGamePort);
                break;
            // The game login is sent once, because the state moves straight to GameLoginWaiting.
            // The GAME_USER_LOGIN reply then sets GameLogined, and neither of those states has a
            // case here.
            case NET_STATE.GameConect:
                NetUpdate();

                SEND_GAME_LOGIN(PlayerData.m_tagLoginUserData.m_strMachineName, "123123");
                m_NetSate = NET_STATE.GameLoginWaiting;
                break;
            // getAppID runs first so the machine name that billing requests carry is set before
            // dialling.
            case NET_STATE.Bill:
                getAppID();
                ServerClient(g_strBillIP, g_nBillPort);
                break;
            // Only starts reading; nothing is sent here, so billing requests such as
            // SEND_QUERY_RECHARGE_RESULT come from callers once the state reaches BillProcess.
            case NET_STATE.BillConect:
                NetUpdate();
                m_NetSate = NET_STATE.BillProcess;
                break;
            case NET_STATE.BillProcess:                
                break;
            default:
                break;
        }

        if (g_bShowNetInfo)
        {
            m_clsNetBoarder.Show(true);
            g_bShowNetInfo = false;        
        }

        // The file is written here on the main thread because the flag is raised by the read
        // callback.
        if(m_bWriteFile)
        {
            GlobalClass.GetPlayerFile().WriteFile();
            m_bWriteFile = false;
        }
    }

    //关于网络
    void OnGUI()
    {               
        if(m_bShowDebugDialog)
        {
            OnClient();
        }       
    }

    //程序退出
    void OnDisable()
    {
            // Closes the connection and stops Update's sequence when the component is disabled,
            // then closes the share SDK as well.
            CloseNetwork();
            m_NetSate = NET_STATE.DisConnect;
            ShareSDK.close();
    }

    //服务器测试
    private void OnClient()
    {
        // Debug panel drawn from OnGUI: each button calls the same connection or send method the
        // game uses, with fixed test arguments. The log is cleared after more than 20 ReadNetDate
        // calls.
        if (m_nMessageCount > 20)
        {
            m_nMessageCount = 0;
            Message = "Message information Clear!\n";
        }
        if (GUILayout.Button("Login"))
        {
            // Dials directly without setting a state first; ServerClient advances the state only
            // from Connect, Game or Bill.
            ServerClient(g_strIP, g_nPort);
        }
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("自动登录"))
        {
            NET_AUTO_LOGIN();
        }
        if (GUILayout.Button("断开网络"))
        {
            NET_LOGOUT();
        }
        if (GUILayout.Button("网络状态"))
        {
            UnityEngine.Debug.Log(GetNetState());
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("登录Login"))
        {
            SEND_LOGIN(PlayerData.m_tagLoginUserData.m_strMachineName, 0);
        }
        if (GUILayout.Button("心跳包"))
        {
            SEND_GAME_HEARTBEAT();
        }
        if (GUILayout.Button("登录"))
        {
            SEND_GAME_LOGIN(PlayerData.m_tagLoginUserData.m_strMachineName, "123123");
        }
        if (GUILayout.Button("修改用户信息"))
        {
            SEND_GAME_CHANGE_USER_INFO(PlayerData.m_tagLoginUserData.m_strMachineName + Time.time, PlayerData.m_tagLoginUserData.m_nUserId);
        }
        if (GUILayout.Button("签到"))
        {
            SEND_QUERY_USER_CHECK_IN(1);
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("查询成绩"))
        {
            SEND_QUERY_USER_THIS_WEEK_RANK(0);
        }
        if (GUILayout.Button("查询周排行"))
        {
            SEND_QUERY_THIS_WEEK_RANK_LIST(0, 0);
        }
        if (GUILayout.Button("查询上周排行"))
        {
            SEND_QUERY_USER_LAST_WEEK_RANK(0);
        }
        if (GUILayout.Button("查询上周20强"))
        {
            SEND_QUERY_USER_LAST_WEEK_TOP_RANK_LIST(0);
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("获取挑战收益"))
        {
            SEND_QUERY_USER_CHALLENGE_PROFIT(0);
        }
        if (GUILayout.Button("发起挑战"))
        {
            SEND_QUERY_CHALLENGE(0, 1);
        }
        if (GUILayout.Button("发送挑战成绩"))
        {
            SEND_QUERY_CHALLENGE_RESULT(0, 1, 99);
        }
        if (GUILayout.Button("接受挑战"))
        {
            SEND_QUERY_ACCEPT_CHALLENGE(1, 0);
        }
        if (GUILayout.Button("发送应战成绩"))
        {
            SEND_QUERY_ACCEPT_CHALLENGE_RESULT(1, 0, 100);
        }
        if (GUILayout.Button("保存所以"))
        {
            GlobalClass.SaveAllFiles();
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("登录充值服务器"))
        {
            NET_AUTO_LOGIN_BILL_SEVER();
        }
        if (GUILayout.Button("断开网络"))
        {
            NET_LOGOUT();
        }
        if (GUILayout.Button("查询充值记录"))
        {
            // A fixed test value, sent as the bill number through the single-platform overload
            // with an amount of 6.
            string strOrderId = "ewoJInNpZ25hdHVyZSIgPSAiQWlYSkJ2akNQNXIrcGVBL25nV3BVS2hIdmVZbFF5V0tYbnc1dW55QXgwbTRqV29vNnM2TmNZTElNWkFmZzZWbEFxaDYvVTdIS2RDc09SQVI0WlFvMkN3aHREQ0NleXZTd3V2SU4wQTI4enVNSFJnZzhMTUlmK3VRY28zWFcvTFl0bVg4NGJSbWxBMmRRaFEzRHR6VjRzVjBZeG9XWVEyV2p0Y3JiY3pSNG11SkFBQURWekNDQTFNd2dnSTdvQU1DQVFJQ0NCdXA0K1BBaG0vTE1BMEdDU3FHU0liM0RRRUJCUVVBTUg4eEN6QUpCZ05WQkFZVEFsVlRNUk13RVFZRFZRUUtEQXBCY0hCc1pTQkpibU11TVNZd0pBWURWUVFMREIxQmNIQnNaU0JEWlhKMGFXWnBZMkYwYVc5dUlFRjFkR2h2Y21sMGVURXpNREVHQTFVRUF3d3FRWEJ3YkdVZ2FWUjFibVZ6SUZOMGIzSmxJRU5sY25ScFptbGpZWFJwYjI0Z1FYVjBhRzl5YVhSNU1CNFhEVEUwTURZd056QXdNREl5TVZvWERURTJNRFV4T0RFNE16RXpNRm93WkRFak1DRUdBMVVFQXd3YVVIVnlZMmhoYzJWU1pXTmxhWEIwUTJWeWRHbG1hV05oZEdVeEd6QVpCZ05WQkFzTUVrRndjR3hsSUdsVWRXNWxjeUJUZEc5eVpURVRNQkVHQTFVRUNnd0tRWEJ3YkdVZ1NXNWpMakVMTUFrR0ExVUVCaE1DVlZNd2daOHdEUVlKS29aSWh2Y05BUUVCQlFBRGdZMEFNSUdKQW9HQkFNbVRFdUxnamltTHdSSnh5MW9FZjBlc1VORFZFSWU2d0Rzbm5hbDE0aE5CdDF2MTk1WDZuOTNZTzdnaTNvclBTdXg5RDU1NFNrTXArU2F5Zzg0bFRjMzYyVXRtWUxwV25iMzRucXlHeDlLQlZUeTVPR1Y0bGpFMU93QytvVG5STStRTFJDbWVOeE1iUFpoUzQ3VCtlWnRERWhWQjl1c2szK0pNMkNvZ2Z3bzdBZ01CQUFHamNqQndNQjBHQTFVZERnUVdCQlNKYUVlTnVxOURmNlpmTjY4RmUrSTJ1MjJzc0RBTUJnTlZIUk1CQWY4RUFqQUFNQjhHQTFVZEl3UVlNQmFBRkRZZDZPS2RndElCR0xVeWF3N1hRd3VSV0VNNk1BNEdBMVVkRHdFQi93UUVBd0lIZ0RBUUJnb3Foa2lHOTJOa0JnVUJCQUlGQURBTkJna3Foa2lHOXcwQkFRVUZBQU9DQVFFQWVhSlYyVTUxcnhmY3FBQWU1QzIvZkVXOEtVbDRpTzRsTXV0YTdONlh6UDFwWkl6MU5ra0N0SUl3ZXlOajVVUllISytIalJLU1U5UkxndU5sMG5rZnhxT2JpTWNrd1J1ZEtTcTY5Tkluclp5Q0Q2NlI0Szc3bmI5bE1UQUJTU1lsc0t0OG9OdGxoZ1IvMWtqU1NSUWNIa3RzRGNTaVFHS01ka1NscDRBeVhmN3ZuSFBCZTR5Q3dZVjJQcFNOMDRrYm9pSjNwQmx4c0d3Vi9abEwyNk0ydWVZSEtZQ3VYaGRxRnd4VmdtNTJoM29lSk9PdC92WTRFY1FxN2VxSG02bTAzWjliN1BSellNMktHWEhEbU9Nazd2RHBlTVZsTERQU0dZejErVTNzRHhKemViU3BiYUptVDdpbXpVS2ZnZ0VZN3h4ZjRjemZIMHlqNXdOelNHVE92UT09IjsKCSJwdXJjaGFzZS1pbmZvIiA9ICJld29KSW05eWFXZHBibUZzTFhCMWNtTm9ZWE5sTFdSaGRHVXRjSE4wSWlBOUlDSXlNREUwTFRBM0xURTJJREU1T2pNNU9qTTVJRUZ0WlhKcFkyRXZURzl6WDBGdVoyVnNaWE1pT3dvSkluVnVhWEYxWlMxcFpHVnVkR2xtYVdWeUlpQTlJQ0k1TmpSaVpqRmlNREpoWW1Kak5UbGhaakl3TURNeE5ESm1aRFk1TmpGa09XTXdNamRrTTJaaUlqc0tDU0p2Y21sbmFXNWhiQzEwY21GdWMyRmpkR2x2YmkxcFpDSWdQU0FpTVRBd01EQXdNREV4TnpBNE16a3lPU0k3Q2draVluWnljeUlnUFNBaU1TNHdJanNLQ1NKMGNtRnVjMkZqZEdsdmJpMXBaQ0lnUFNBaU1UQXdNREF3TURFeE56QTRNemt5T1NJN0Nna2ljWFZoYm5ScGRIa2lJRDBnSWpFaU93b0pJbTl5YVdkcGJtRnNMWEIxY21Ob1lYTmxMV1JoZEdVdGJYTWlJRDBnSWpFME1EVTFOalEzTnprME1ETWlPd29KSW5WdWFYRjFaUzEyWlc1a2IzSXRhV1JsYm5ScFptbGxjaUlnUFNBaU9ERkJNamc0T1RFdFEwUkNOaTAwTVVaRUxVSTNNa0l0TlVOQ1FVSXpPVGhHUlVZeElqc0tDU0p3Y205a2RXTjBMV2xrSWlBOUlDSnFhVzVpYVRFNE1DSTdDZ2tpYVhSbGJTMXBaQ0lnUFNBaU9EazRPVGc0T1RjNUlqc0tDU0ppYVdRaUlEMGdJbU52YlM1cFptVnVaeTVqWmlJN0Nna2ljSFZ5WTJoaGMyVXRaR0YwWlMxdGN5SWdQU0FpTVRRd05UVTJORGMzT1RRd015STdDZ2tpY0hWeVkyaGhjMlV0WkdGMFpTSWdQU0FpTWpBeE5DMHdOeTB4TnlBd01qb3pPVG96T1NCRmRHTXZSMDFVSWpzS0NTSndkWEpqYUdGelpTMWtZWFJsTFhCemRDSWdQU0FpTWpBeE5DMHdOeTB4TmlBeE9Ub3pPVG96T1NCQmJXVnlhV05oTDB4dmMxOUJibWRsYkdWeklqc0tDU0p2Y21sbmFXNWhiQzF3ZFhKamFHRnpaUzFrWVhSbElpQTlJQ0l5TURFMExUQTNMVEUzSURBeU9qTTVPak01SUVWMFl5OUhUVlFpT3dwOSI7CgkiZW52aXJvbm1lbnQiID0gIlNhbmRib3giOwoJInBvZCIgPSAiMTAwIjsKCSJzaWduaW5nLXN0YXR1cyIgPSAiMCI7Cn0=";
            SEND_QUERY_RECHARGE_RESULT(strOrderId, 6);
        }
        GUILayout.EndHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(450f), GUILayout.Height(500f));
        GUILayout.Box(Message);          
        GUILayout.BeginHorizontal();
        inputMessage = GUILayout.TextArea(inputMessage);
        if (GUILayout.Button("发送信息"))
        {
        }
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();
    }

    /// <summary>
    /// Closes any previous connection and dials the endpoint synchronously. On success the new
    /// connection gets fresh buffers and Connect, Game or Bill moves to its Conect state; on
    /// failure it logs, closes and sets DisConnect. It does not start reading: m_bIsStart must be
    /// clear and the next Update must call NetUpdate.
    /// </summary>
    public void ServerClient(string strIP, int nPort)
    {
        try
        {            
            CloseNetwork();
            client = new TcpClient();
            UnityEngine.Debug.Log(strIP + " " + nPort);
            Message += strIP + " " + nPort + "\n";
            client.Connect(strIP, nPort);
        }
        catch (Exception ex)
        {           
            UnityEngine.Debug.Log(ex.Message);
            CloseNetwork();
            m_NetSate = NET_STATE.DisConnect;
            return;

        }

        // Both buffers and the split-packet state start afresh per connection, so nothing from a
        // previous socket survives.
        buffer = new byte[BufferSize];
        s_Oldbuffer = new byte[BufferSize];
        s_bIsShotNetPag = false;
        s_nStartIndex = 0;

        // LoginConect and the other states are left unchanged, so callers outside Update's
        // Connect, Game and Bill cases must set the state themselves.
        switch (m_NetSate)
        {
            case NET_STATE.Connect:
                m_NetSate = NET_STATE.LoginConect;
                break;
            case NET_STATE.LoginConect:            
                break;
            case NET_STATE.Game:
                m_NetSate = NET_STATE.GameConect;
                break;
            case NET_STATE.Bill:
                m_NetSate = NET_STATE.BillConect;            
                break;
            default:
                break;
        }

        // The stream is taken last; NetUpdate starts reading only once it is set.
        streamToServer = client.GetStream();
    }

    /// <summary>
    /// Starts the read chain once per connection: m_bIsStart blocks the repeat calls that come from
    /// Update's per-frame cases. The client is passed as the async state so that ReadComplete can
    /// drop callbacks belonging to an earlier connection.
    /// </summary>
    public void NetUpdate()
    {
        if (streamToServer != null && !m_bIsStart)
        {
            m_bIsStart = true;
            lock (streamToServer)
            {
                AsyncCallback callback = new System.AsyncCallback(ReadComplete);
                streamToServer.BeginRead(buffer, 0, BufferSize, callback, client);
            } 
        }
       
    }
    /// <summary>
    /// Copies the string's UTF-16 little-endian bytes to the start of a fixed field; bytes past
    /// them keep their earlier values. For "ab" it writes 61 00 62 00 into the first four bytes.
    /// The field must hold at least twice the string's length or the copy throws; it returns true
    /// whenever it returns.
    /// </summary>
    private static bool ToNetChar(ref byte[] chOutNameData, string strUserName)
    {
        byte[] byUserName = System.Text.Encoding.Unicode.GetBytes(strUserName);
        for (int i = 0; i < byUserName.Length; i++)
        {
            chOutNameData[i] = byUserName[i];
        }
        return true;
    }
    /// <summary>
    /// Finishes one read, parses it and queues the next, so each connection has one read pending at
    /// a time while the chain runs.
    /// </summary>
    private void ReadComplete(System.IAsyncResult ar)
    {
        if (ar.AsyncState != client || !client.Connected) // a read of an earlier connection
        {
            return;
        }

      
        try
        {
            if (streamToServer == null)
            {
                UnityEngine.Debug.Log("streamToServer is null");
                return;
            }
            int bytesRead;
            // EndRead is taken under the same lock on the stream object as BeginRead.
            lock (streamToServer)
            {
                bytesRead = streamToServer.EndRead(ar);
            }
           
            // A zero-byte read means the peer closed the connection. Throwing routes that case
            // into the catch below, which disposes the stream, closes the client and marks the
            // connection lost.
            if (bytesRead == 0)
            {
                throw new Exception("读取到0字节");
            }

            // Each chunk is parsed from its start; ReadNetDate moves this offset forward as it
            // handles messages.
            m_nReadLength = 0;
            // Read data
            ReadNetDate(bytesRead, true);
            // Zeroes the whole buffer, including bytes beyond this read, before the next read
            // fills it from offset 0.
            Array.Clear(buffer, 0, buffer.Length);  

            // The next read is queued only after a successful parse. Any exception ends the read
            // loop; the state drops to DisConnect, so the next screen that needs the server logs in
            // again.
            lock (streamToServer)
            {
                AsyncCallback callback = new System.AsyncCallback(ReadComplete);
                ((TcpClient)ar.AsyncState).GetStream().BeginRead(buffer, 0, BufferSize, callback, ar.AsyncState);           
            }
        }
        catch (Exception ex)
        {
            // Only the current connection is torn down; a failing read of a replaced client leaves
            // the new one alone.
            if (ar.AsyncState == client)
            {
                streamToServer.Dispose();
                client.Close();
                // Lost, not closed here (closing clears m_bIsStart); the login server's part is
                // already done once it has answered (LoginDisconnect).
                if (m_bIsStart && m_NetSate != NET_STATE.LoginDisconnect) m_NetSate = NET_STATE.DisConnect;
            }

            UnityEngine.Debug.Log("ReadComplete() Exception:" + ex.Message);
        }
    }

    //关闭网络 重新登录
    public void ConnectSevers()
    {
        // Restarts the login sequence: closes the connection, clears m_bIsStart and sets Connect
        // so the next Update dials the login server. The client must already exist, because it is
        // closed without a null check.
        if (streamToServer != null)
        {
            streamToServer.Dispose();
        }
        client.Close();
        m_bIsStart = false;
        m_NetSate = NET_STATE.Connect;
        UnityEngine.Debug.Log(m_NetSate);
    }

    //关闭网络 准备连接游戏
    public void ReadyConnectGameSever()
    {
        // Called from the login reply handler on the read thread; it only sets the state, and
        // Update's LoginDisconnect case does the closing and dialling.
        m_NetSate = NET_STATE.LoginDisconnect;
        UnityEngine.Debug.Log(m_NetSate);
    }

    //关闭网络 连接游戏
    public void ConnectGameSever()
    {
        // Closes the login connection, then clears m_bIsStart. If the old read's callback then
        // fails in ReadComplete, the cleared flag keeps the state from dropping to DisConnect, and
        // NetUpdate can start a chain for the game connection.
        CloseNetwork();
        m_bIsStart = false;
        m_NetSate = NET_STATE.Game;
    }

    private static void CloseNetwork()
    {
        // Disposes and closes whatever is open, skipping nulls; the state and m_bIsStart are left
        // to the caller.
        if (streamToServer != null)
        {
            streamToServer.Dispose();
        }

        if (client != null)
            client.Close();
    }

    public static void NET_AUTO_LOGIN()
    {
        // Ignored while the login connection is already up. From any other state, a game session
        // included, the connection is closed and the sequence restarts at Connect, with the status
        // board requested.
        if (GetNetState() == NET_STATE.LoginConect)
        {
            return;
        }
        CloseNetwork();
        m_bIsStart = false;
        m_NetSate = NET_STATE.Connect;

        g_bShowNetInfo = true;
        Message += "网络连接中\n";
    }
    public static void NET_AUTO_LOGIN_BILL_SEVER()
    {
        // Ignored once the billing connection is ready; otherwise the current connection is closed
        // and Update dials the billing server from Bill.
        if (GetNetState() == NET_STATE.BillProcess)
        {
            return;
        }
        CloseNetwork();
        m_bIsStart = false;
        m_NetSate = NET_STATE.Bill;

        g_bShowNetInfo = true;
        Message += "充值服务器连接中\n";
    }

    public static void NET_LOGOUT()
    {
        // Stops everything: in DisConnect, Update does nothing further until some caller sets
        // another state.
        CloseNetwork();
        m_bIsStart = false;
        m_NetSate = NET_STATE.DisConnect;
        Message += "网络已断开\n";
    }

    // 心跳包
    public static void SEND_GAME_HEARTBEAT()
    {

        try
        {
            // Request pattern shared by the SEND_ methods. The header goes first, then the fields
            // in the order of the Write calls, which is their order on the wire. BinaryWriter
            // writes numbers little-endian and byte arrays as raw bytes with no length prefix. The
            // write is synchronous on the caller's thread; with no open connection it throws, and
            // the exception is only logged.
            tagReqHeartBeat pCMD = new tagReqHeartBeat(true);
            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.llTick);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
            UnityEngine.Debug.Log("SEND_GAME_HEARTBEAT:buffer.Length" + buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_LOGIN(string strUUID, int nGameID) 
    {    
        // 初始化 LOGIN
        try
        {
            // A failed login query calls NET_LOGOUT, which also stops the per-frame resending from
            // Update's LoginConect case; the other requests only log.
            tagReqLoginUserQueryGameServerPos pCMD = new tagReqLoginUserQueryGameServerPos(true);
            pCMD.nGameID = nGameID;
            ToNetChar(ref pCMD.szUUID, strUUID);
            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nGameID);
            // The UUID goes out as the whole array, not only the bytes ToNetChar filled.
            bw.Write(pCMD.szUUID);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
            NET_LOGOUT();
        }
    }

    public static void SEND_GAME_LOGIN(string strUserUUID, string strPassword)
    {
        // 初始化 LOGIN
        try
        {
            tagReqUserLogin pCMD = new tagReqUserLogin(true);
            ToNetChar(ref pCMD.szUserUUID, strUserUUID);
            ToNetChar(ref pCMD.szPassword, strPassword);
            
            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.szUserUUID);
            bw.Write(pCMD.szPassword);
            // The data block from the last login-server reply, so this request depends on that
            // reply having arrived earlier.
            bw.Write(g_GameServerData.btData);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_GAME_CHANGE_USER_INFO(string strNickName, int nUserID)
    {
        try
        {
            tagReqChangeUserInfo pCMD = new tagReqChangeUserInfo(true);
            pCMD.nUserID = nUserID;
            ToNetChar(ref pCMD.szNewNickName, strNickName);
            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            bw.Write(pCMD.szNewNickName);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
            UnityEngine.Debug.Log("SEND_GAME_CHANGE_USER_INFO:buffer.Length" + buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_USER_CHECK_IN(int nUserID)
    {
        try
        {
            tagReqUserCheckIn pCMD = new tagReqUserCheckIn(true);
            pCMD.nUserID = nUserID;

            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_USER_THIS_WEEK_RANK(int nUserID)
    {
        try
        {
            tagReqQueryUserThisWeekRank pCMD = new tagReqQueryUserThisWeekRank(true);
            pCMD.nUserID = nUserID;

            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_THIS_WEEK_RANK_LIST(int nUserID, int nIndex)
    {
        try
        {
            tagReqQueryThisWeekRankList pCMD = new tagReqQueryThisWeekRankList(true);
            pCMD.nUserID = nUserID;
            pCMD.nIndex = nIndex;


            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            bw.Write(pCMD.nIndex);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_USER_LAST_WEEK_RANK(int nUserID)
    {
        try
        {
            tagReqQueryUserLastWeekRank pCMD = new tagReqQueryUserLastWeekRank(true);
            pCMD.nUserID = nUserID;

            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_USER_LAST_WEEK_TOP_RANK_LIST(int nUserID)
    {
        try
        {
            tagReqQueryLastWeekTopRankList pCMD = new tagReqQueryLastWeekTopRankList(true);
            pCMD.nUserID = nUserID;

            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
            UnityEngine.Debug.Log("SEND_QUERY_USER_LAST_WEEK_TOP_RANK_LIST:buffer.Length" + buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public void SEND_QUERY_USER_CHALLENGE_PROFIT(int nUserID)
    {
        try
        {
            tagReqQueryUserChallengeProfit pCMD = new tagReqQueryUserChallengeProfit(true);
            pCMD.nUserID = nUserID;


            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
            UnityEngine.Debug.Log("SEND_QUERY_USER_CHALLENGE_PROFIT:buffer.Length" + buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_CHALLENGE(int nUserID, int nOpponentUserID)
    {
        try
        {
            tagReqChallenge pCMD = new tagReqChallenge(true);
            pCMD.nUserID = nUserID;
            pCMD.nOpponentUserID = nOpponentUserID;

            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            bw.Write(pCMD.nOpponentUserID);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
            UnityEngine.Debug.Log("SEND_QUERY_CHALLENGE:buffer.Length" + buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_CHALLENGE_RESULT(int nUserID, int nOpponentUserID, int nKillMonsters)
    {
        try
        {
            tagReqChallengeResult pCMD = new tagReqChallengeResult(true);
            pCMD.nUserID = nUserID;
            pCMD.nOpponentUserID = nOpponentUserID;
            pCMD.nKillMonsters = nKillMonsters;
            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.nUserID);
            bw.Write(pCMD.nOpponentUserID);
            bw.Write(pCMD.nKillMonsters);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
            UnityEngine.Debug.Log("SEND_QUERY_CHALLENGE_RESULT:buffer.Length" + buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_ACCEPT_CHALLENGE(long llChallengeID, int nUserID)
    {
        try
        {
            tagReqAcceptChallenge pCMD = new tagReqAcceptChallenge(true);
            pCMD.llChallengeID = llChallengeID;
            pCMD.nUserID = nUserID;

            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.llChallengeID);
            bw.Write(pCMD.nUserID);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
            UnityEngine.Debug.Log("SEND_QUERY_ACCEPT_CHALLENGE:buffer.Length" + buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_ACCEPT_CHALLENGE_RESULT(long llChallengeID, int nUserID, int nKillMonsters)
    {
        try
        {
            tagReqAcceptChallengeResult pCMD = new tagReqAcceptChallengeResult(true);
            pCMD.llChallengeID = llChallengeID;
            pCMD.nUserID = nUserID;
            pCMD.nKillMonsters = nKillMonsters;

            BinaryWriter bw = NetComment.BeginGetBytes();

            NetComment.WriteHead(bw, pCMD.header);
            bw.Write(pCMD.llChallengeID);
            bw.Write(pCMD.nUserID);
            bw.Write(pCMD.nKillMonsters);
            NetComment.EndGetBytes();

            var buffer = NetComment.GetBytes();
            streamToServer.Write(buffer, 0, buffer.Length);
            UnityEngine.Debug.Log("SEND_QUERY_ACCEPT_CHALLENGE:buffer.Length" + buffer.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    public static void SEND_QUERY_RECHARGE_RESULT(string strBillNumber, int nMoney)
    {
        try
        {
            // Billing request with no NetComment header: the message id 100 is written as the
            // first field instead. The amount is scaled by 100, so the panel's 6 becomes 600, and
            // the platform is fixed to the IOS value of NetComment.PlatformID.
            tagReqRechargeResult pCMD = new tagReqRechargeResult();
            pCMD.nMessageID = 100;
            pCMD.nPlatformID = (int)NetComment.PlatformID.IOS;
            pCMD.nGameid = 101;
            pCMD.nMoney = nMoney * 100;
            pCMD.strAccount = PlayerData.m_tagLoginUserData.m_nUserId.ToString();
            // The length fields count characters, while the strings below go out as UTF-16 with
            // two bytes each. A user id of 12345 gives nAccountLen 5 and 10 bytes of account data;
            // an unset id of -1 gives 2 and 4 bytes.
            pCMD.nAccountLen = pCMD.strAccount.ToString().Length;
            pCMD.strMachineCode = PlayerData.m_tagLoginUserData.m_strMachineName;
            pCMD.nMachineCodeLen = pCMD.strMachineCode.ToString().Length;
            pCMD.strBillNumber = strBillNumber;
            pCMD.strReceipt = "}";
            BinaryWriter bw = NetComment.BeginGetBytes();

            bw.Write(pCMD.nMessageID);
            bw.Write(pCMD.nPlatformID);
            bw.Write(pCMD.nGameid);
            bw.Write(pCMD.nMoney);
            bw.Write(pCMD.nAccountLen);
            bw.Write(pCMD.nMachineCodeLen);
            byte[] buffer = Encoding.Unicode.GetBytes(pCMD.strAccount);
            bw.Write(buffer);
            buffer = Encoding.Unicode.GetBytes(pCMD.strMachineCode);
            bw.Write(buffer);
            // No length precedes the bill number; its bytes run straight into the two bytes of the
            // one-character receipt string written last.
            buffer = Encoding.Unicode.GetBytes(pCMD.strBillNumber);
            bw.Write(buffer);
            buffer = Encoding.Unicode.GetBytes(pCMD.strReceipt);
            bw.Write(buffer);
            NetComment.EndGetBytes();

            var buffer1 = NetComment.GetBytes();
            streamToServer.Write(buffer1, 0, buffer1.Length);
            UnityEngine.Debug.Log("SEND_QUERY_RECHARGE_RESULT:buffer.Length" + buffer1.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }

    /// <summary>
    /// Same layout as the other overload, except that the caller chooses the platform id, which is
    /// also logged to Message.
    /// </summary>
    public static void SEND_QUERY_RECHARGE_RESULT(int nPlatformID, string strBillNumber, int nMoney)
    {
        try
        {
            tagReqRechargeResult pCMD = new tagReqRechargeResult();
            pCMD.nMessageID = 100;
            pCMD.nPlatformID = nPlatformID;
            pCMD.nGameid = 101;
            pCMD.nMoney = nMoney * 100;
            pCMD.strAccount = PlayerData.m_tagLoginUserData.m_nUserId.ToString();
            pCMD.nAccountLen = pCMD.strAccount.ToString().Length;
            pCMD.strMachineCode = PlayerData.m_tagLoginUserData.m_strMachineName;
            pCMD.nMachineCodeLen = pCMD.strMachineCode.ToString().Length;
            pCMD.strBillNumber = strBillNumber;
            pCMD.strReceipt = "}";

            Message += "nPlatformID:" + pCMD.nPlatformID + "\n";
            BinaryWriter bw = NetComment.BeginGetBytes();

            bw.Write(pCMD.nMessageID);
            bw.Write(pCMD.nPlatformID);
            bw.Write(pCMD.nGameid);
            bw.Write(pCMD.nMoney);
            bw.Write(pCMD.nAccountLen);
            bw.Write(pCMD.nMachineCodeLen);
            byte[] buffer = Encoding.Unicode.GetBytes(pCMD.strAccount);
            bw.Write(buffer);
            buffer = Encoding.Unicode.GetBytes(pCMD.strMachineCode);
            bw.Write(buffer);
            buffer = Encoding.Unicode.GetBytes(pCMD.strBillNumber);
            bw.Write(buffer);
            buffer = Encoding.Unicode.GetBytes(pCMD.strReceipt);
            bw.Write(buffer);
            NetComment.EndGetBytes();

            var buffer1 = NetComment.GetBytes();
            streamToServer.Write(buffer1, 0, buffer1.Length);
            UnityEngine.Debug.Log("SEND_QUERY_RECHARGE_RESULT:buffer.Length" + buffer1.Length);
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
    }


    // 设置奖池数据
    private void SetPoolPointByIndex(int nIndex, long PoolPoint)
    {
        // Only index 1 is stored; other indexes are ignored.
        if (nIndex == 1)
        {
            m_nNetPoolPoint = PoolPoint;
        }
    }

    /// <summary>
    /// Parses one received chunk. A reply whose header length is larger than the chunk is collected
    /// in s_Oldbuffer over later reads and parsed only once complete; what follows it in its last
    /// read is parsed next. Returns true only when the chunk held exactly one message. Throws on a
    /// bad length; ReadComplete catches that and closes the connection.
    /// </summary>
    private bool ReadNetDate(int bytesRead, bool bFirst)
    {
        m_nMessageCount++;
        bool bReadOne = false;
        BinaryReader br = null;
        int nNextRead = 0;

        Message += "缓冲中的封包大小:" + bytesRead + "\n";

        // Continuation of a split message. Example: 192 bytes of a 300-byte message arrived
        // earlier and this read holds 150 bytes. nNextRead is 192 + 150 − 300 = 42, so 108 bytes
        // complete the message and the 42 after them move to the front of buffer.
        if (s_bIsShotNetPag == true)
        {
            // Bytes beyond the announced length start the next message: they move to the front
            // of the buffer and are parsed once this packet is handled.
            nNextRead = Math.Max(0, s_nStartIndex + bytesRead - s_Header.wLength);
            bytesRead -= nNextRead;
            // A chunk that would overrun s_Oldbuffer is rejected. The split state is reset before
            // the throw, so the next connection does not resume a stale packet.
            if (s_nStartIndex + bytesRead > s_Oldbuffer.Length)
            {
                s_bIsShotNetPag = false;
                s_nStartIndex = 0;
                throw new Exception("封包长度错误:" + s_Header.wLength);
            }
            System.Buffer.BlockCopy(buffer, 0, s_Oldbuffer, s_nStartIndex, bytesRead);
            System.Buffer.BlockCopy(buffer, bytesRead, buffer, 0, nNextRead);
            s_nStartIndex += bytesRead;
            // Once the total reaches the awaited length, the whole message, header included, is
            // parsed from s_Oldbuffer. bytesRead is set to its length so the checks below see
            // exactly one message; otherwise the call waits for the next read.
            if (s_nStartIndex == s_Header.wLength)
            {
                br = NetComment.BeginToObject(s_Oldbuffer);
                s_bIsShotNetPag = false;
                bytesRead = s_nStartIndex;
                s_nStartIndex = 0;
            }
            else
            {
                return false;
            }
        }
        else
        {
            br = NetComment.BeginToObject(buffer);
            br.BaseStream.Position = m_nReadLength; // the next message of this read
        }
        s_Header = NetComment.ReadHead(br);

        // The upper bound is s_Oldbuffer's length, because a split message must fit there while it
        // is collected.
        if (s_Header.wLength <= 0 || s_Header.wLength > s_Oldbuffer.Length)
        {
            s_bIsShotNetPag = false;
            s_nStartIndex = 0;
            throw new Exception("封包长度错误:" + s_Header.wLength);
        }

        bool bAdvanced = false;
        // The message starts m_nReadLength bytes into the read, after the ones already handled.
        if (bytesRead - m_nReadLength == s_Header.wLength)
        {
            bReadOne = true;
        }
        else if (bytesRead - m_nReadLength < s_Header.wLength)
        {
            // Start of a split message: the bytes from m_nReadLength to the end of the read are
            // saved at the front of s_Oldbuffer. For a 300-byte message at offset 8000 of a full
            // 8192-byte read, 192 bytes are saved and s_nStartIndex becomes 192.
            if (!s_bIsShotNetPag)
            {
                s_nStartIndex = 0;
                s_bIsShotNetPag = true;
            }
            System.Buffer.BlockCopy(buffer, m_nReadLength, s_Oldbuffer, 0, bytesRead - m_nReadLength);        	
            s_nStartIndex += bytesRead - m_nReadLength;

            Message += "不完整的数据包:  类型" + s_Header.wType + "消息包长：" + s_Header.wLength + "缓冲中的封包大小:" + bytesRead + "\n";	
            return false;
        }
        else if (bytesRead > s_Header.wLength  + m_nReadLength)
        {
            // More than one message in this read: the offset moves past this message before it is
            // decoded, so the next call starts at the following message however many bytes the
            // case below reads. A 100-byte read holding 40- and 60-byte messages sets the offset
            // to 40; the recursive call then finds 100 − 40 = 60 bytes, exactly the second
            // message.
            bReadOne = false;
            m_nReadLength += s_Header.wLength;
            bAdvanced = true;
        }

        // Each case reads its fields in wire order after the header and hands the result to
        // m_clsNetReciver on this callback thread. Unknown types are skipped; the next message's
        // offset comes from wLength either way.
        switch (s_Header.wType)
        {     
            // Login server reply: stores the game server's port, address and data block. It then
            // sets LoginDisconnect so that Update closes this connection and dials the game
            // server; the receiver is called before the state changes.
            case NetComment.LOGIN_USER_QUERY_GAME_SERVER_POS:
                g_GameServerData.nPort = br.ReadInt32();
                g_GameServerData.szIP = NetComment.ReadChars(br, 32);
                g_GameServerData.btData = br.ReadBytes(128);
                g_nGamePort = g_GameServerData.nPort;
                g_strGameIP = new string(g_GameServerData.szIP);

                Message += g_strIP.ToString() + ":" + g_nPort + ":" + g_GameServerData.nPort + "\n";
                m_clsNetReciver.RCV_LOGIN_USER_QUERY_GAME_SERVER_POS(g_GameServerData);
                ReadyConnectGameSever();
                break;
          
            case NetComment.GAME_HEART_BEAT:
                {
                    tagReqHeartBeat pCMD = new tagReqHeartBeat(true);
                    pCMD.llTick = br.ReadInt64();
                    Message += "GAME_HEART_BEAT:" + pCMD.llTick + "\n";
                    m_clsNetReciver.RCV_GAME_HEART_BEAT(pCMD);
                }
                break;
            case NetComment.GAME_USER_LOGIN:
                {
                    tagAckUserLogin pCMD = new tagAckUserLogin(true);
                    pCMD.nResult = br.ReadInt32();
                    pCMD.szNickname = NetComment.ReadChars(br, COMM.BM_BUFLEN_NICKNAME * 2);
                    pCMD.nUserID = br.ReadInt32();
                    pCMD.nLevel = br.ReadInt32();
                    
                    Message += "GAME_USER_LOGIN:" + pCMD.nResult + "\n";
                    // Only the success code sets GameLogined; any other result leaves the state as
                    // it was, and the receiver gets the reply in both cases.
                    if (pCMD.nResult == (int)NET_HERBCODE.HCODE_USER_LOGIN_SUCC)
                    {
                        m_NetSate = NET_STATE.GameLogined;
                    }
                    UnityEngine.Debug.Log(m_NetSate);
					if (pCMD.nResult == (int)NET_HERBCODE.HCODE_USER_LOGIN_SUCC)
					{
						// On success the stored user name becomes the machine name and the stored
						// password becomes the value SEND_GAME_LOGIN sends.
						PlayerData.m_tagLoginUserData.m_strUserName = PlayerData.m_tagLoginUserData.m_strMachineName;
						PlayerData.m_tagLoginUserData.m_strPassWord = "123123";
						// A new player (no id yet, -1) gets an id: the Update loop writes the
						// player file on the main thread.
						if (PlayerData.m_tagLoginUserData.m_nUserId == -1)
						{
							m_bWriteFile = true;
						}
						PlayerData.m_tagLoginUserData.m_nUserId = pCMD.nUserID;
						PlayerData.m_tagLoginUserData.m_strNickName = NetComment.NetCharToString(pCMD.szNickname);
						
					}
					
					UnityEngine.Debug.Log("Received: {GAME_USER_LOGIN} = " + NetComment.NetCharToString(pCMD.szNickname) + " nUserID " + pCMD.nUserID);
					
					m_clsNetReciver.RCV_GAME_USER_LOGIN(pCMD);
                }
               
                break;
            case NetComment.GAME_CHANGE_USER_INFO:
                {
                    tagAckChangeUserInfo pCMD = new tagAckChangeUserInfo(true);
                    pCMD.nResult = br.ReadInt32();
                    Message += "GAME_CHANGE_USER_INFO:" + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_CHANGE_USER_INFO(pCMD);
                }
               
                break;
            case NetComment.GAME_USER_CHECK_IN:
                {
                    tagAckUserCheckIn pCMD = new tagAckUserCheckIn(true);                  
					pCMD.nResult = br.ReadInt32();
					pCMD.nAwardGoldCoin = br.ReadInt32();
					UnityEngine.Debug.Log("Received: {GAME_USER_CHECK_IN} = " + pCMD.nAwardGoldCoin);
					Message += "Received: {GAME_USER_CHECK_IN} = " + pCMD.nResult + "  " + pCMD.nAwardGoldCoin + "\n";
                    m_clsNetReciver.RCV_GAME_USER_CHECK_IN(pCMD);
					

                }
                break;
            case NetComment.GAME_QUERY_USER_THIS_WEEK_RANK:
                {
                    tagAckQueryUserThisWeekRank pCMD = new tagAckQueryUserThisWeekRank(true);
                    pCMD.nResult = br.ReadInt32();
					pCMD.nRank = br.ReadInt32();
					pCMD.nKillMonsters = br.ReadInt32();
					pCMD.nIndex = br.ReadInt32();
					Message += "Received: {GAME_QUERY_USER_THIS_WEEK_RANK} = " + pCMD.nResult + "  " + pCMD.nIndex + "\n";
                    m_clsNetReciver.RCV_GAME_QUERY_USER_THIS_WEEK_RANK(pCMD);
					
                }
                break;
            case NetComment.GAME_QUERY_THIS_WEEK_RANK_LIST:
                {
                    tagAckQueryThisWeekRankList pCMD = new tagAckQueryThisWeekRankList(true);
                    pCMD.nResult = br.ReadInt32();
                    // All MAX_USER_LIST entries are read whatever nResult says, so the reply must
                    // carry the full list.
                    for (int i = 0; i < NetComment.MAX_USER_LIST; ++i)
                    {
                        pCMD.RankList[i] = NetComment.ReadThisWeekRankInfo(br);
                    }
					
					Message += "Received: {GAME_QUERY_THIS_WEEK_RANK_LIST} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_QUERY_THIS_WEEK_RANK_LIST(pCMD);
					
                }
                break;
            case NetComment.GAME_QUERY_USER_LAST_WEEK_RANK:
                {
                    tagAckQueryUserLastWeekRank pCMD = new tagAckQueryUserLastWeekRank(true);
                    pCMD.nResult = br.ReadInt32();
                    pCMD.rank = NetComment.ReadLastWeekRankInfo(br);
					Message += "Received: {GAME_QUERY_USER_LAST_WEEK_RANK} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_QUERY_USER_LAST_WEEK_RANK(pCMD);
					
                }
                break;
            case NetComment.GAME_QUERY_LAST_WEEK_TOP_RANK_LIST:
                {
                    tagAckQueryLastWeekTopRankList pCMD = new tagAckQueryLastWeekTopRankList(true);
                    pCMD.nResult = br.ReadInt32();
                    // As for this week's list, every MAX_USER_LIST entry is read regardless of the
                    // result code.
                    for (int i = 0; i < NetComment.MAX_USER_LIST; ++i)
                    {
                        pCMD.RankList[i] = NetComment.ReadLastWeekRankInfo(br);
                    }
					
					Message += "Received: {GAME_QUERY_LAST_WEEK_TOP_RANK_LIST} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_QUERY_LAST_WEEK_TOP_RANK_LIST(pCMD);
					
                }
                break;
            case NetComment.GAME_QUERY_USER_CHALLENGE_PROFIT:
                {
                    tagAckQueryUserChallengeProfit pCMD = new tagAckQueryUserChallengeProfit(true);
                    pCMD.nResult = br.ReadInt32();
                    pCMD.nWinGoldCoin = br.ReadInt32();
					
					Message += "Received: {GAME_QUERY_USER_CHALLENGE_PROFIT} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_QUERY_USER_CHALLENGE_PROFIT(pCMD);
					
                }
                break;
            case NetComment.GAME_CHALLENGE:
                {
                    tagAckChallenge pCMD = new tagAckChallenge(true);
                    pCMD.nResult = br.ReadInt32();
					
					Message += "Received: {GAME_CHALLENGE} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_CHALLENGE(pCMD);
					
                }
                break;
            case NetComment.GAME_CHALLENGE_RESULT:
                {
                    tagAckChallengeResult pCMD = new tagAckChallengeResult(true);
                    pCMD.nResult = br.ReadInt32();
					
					Message += "Received: {GAME_CHALLENGE_RESULT} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_CHALLENGE_RESULT(pCMD);
					
                }
                break;
            case NetComment.GAME_ACCEPT_CHALLENGE:
                {
                    tagAckAcceptChallenge pCMD = new tagAckAcceptChallenge(true);
                    pCMD.nResult = br.ReadInt32();
					
					Message += "Received: {GAME_ACCEPT_CHALLENGE} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_ACCEPT_CHALLENGE(pCMD);
					
                }
                break;
            case NetComment.GAME_ACCEPT_CHALLENGE_RESULT:
                {
                    tagAckAcceptChallengeResult pCMD = new tagAckAcceptChallengeResult(true);
                    pCMD.nResult = br.ReadInt32();
                    pCMD.nWinGoldCoin = br.ReadInt32();
					
					Message += "Received: {GAME_ACCEPT_CHALLENGE_RESULT} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_ACCEPT_CHALLENGE_RESULT(pCMD);
					
                }
                break;
            case NetComment.GAME_ACCEPT_RECHARGE_RESULT:
                {
                    tagAckRechargeResult pCMD = new tagAckRechargeResult(true);
                    pCMD.nResult = br.ReadInt32();
                    pCMD.nCode = br.ReadInt32();
                    Message += "Received: {GAME_ACCEPT_RECHARGE_RESULT} = " + pCMD.nResult + "\n";
                    m_clsNetReciver.RCV_GAME_ACCEPT_RECHARGE_RESULT(pCMD);
                }
                break;
            
            default:
                break;
        }

        // Recursion happens only on the "more bytes than consumed" path, or after a split packet
        // whose last read went on with the next message. An exact single message never recurses.
        if (bReadOne == false && bAdvanced)
        {
            ReadNetDate(bytesRead, false);
        }
        else if (nNextRead > 0)
        {
            // Parses the bytes that followed a completed split message; they now sit at the front
            // of buffer, and m_nReadLength is still 0 on this path.
            ReadNetDate(nNextRead, false);
        }

        return bReadOne;
    }

    /// <summary>
    /// Appends one line to Message, the text the debug panel shows.
    /// </summary>
    public static void AddLog(string strLog)
    {
        Message = Message + strLog + "\n";
    }
}
