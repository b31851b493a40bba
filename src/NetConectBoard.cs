/*
 * Shows connection progress with a 10 second timeout. OnGUI watches TCPClient's state, and each
 * change to one of the listed connection states restarts the timer, so the limit applies to each
 * step rather than the whole login. When the timer runs out, the board shows the reconnect dialog
 * and stops the connecting animation. It also notifies the registered NetReciverBase and, unless
 * the client is logged in or billing, sets the state to CONNECT_TIME_OUT. Update hides the board
 * once login or billing is reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class NetConectBoard : BaseMenu
{
    const float MAX_CONNECT_TIME_OUT_TIME = 10.0f;
    public UILabel m_clsNetStateInfo;

    /// <summary>
    /// The last TCPClient state OnGUI has seen; comparing against it means each state change is
    /// handled once.
    /// </summary>
    TCPClient.NET_STATE m_eCurState;
    /// <summary>
    /// Once this is true, OnGUI stops calling IsTimeOut, so the timeout actions run a single time
    /// until TimeOutReset clears it.
    /// </summary>
    bool m_bIsTimeOut = false;
    float m_fNetTimeOut = MAX_CONNECT_TIME_OUT_TIME;
    /// <summary>
    /// The frame IsTimeOut has already counted. -1 matches no frame, so the first call always
    /// counts.
    /// </summary>
    int m_nCountedFrame = -1;

    BaseMenu m_clsReconnectDlg;
    NetReciverBase m_clsNetReciver;
    GameObject m_clsConnectAnimSprite;

    /// <summary>
    /// Holds the close and reconnect buttons so a language change can restyle both.
    /// </summary>
    private List<UIImageButton> m_lstUIImageButton = new List<UIImageButton>();
    // Use this for initialization
    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/Net_Conect_Board/";

        GameObject Close_Button = GameObject.Find(m_strBasePath + "DialogPanle/Close_Button");
        UIEventListener.Get(Close_Button).onClick = OnCloseButtonDown;
        m_lstUIImageButton.Add(Close_Button.GetComponent<UIImageButton>());

        // The variable is reused here for the reconnect button.
        Close_Button = GameObject.Find(m_strBasePath + "DialogPanle/ReConnect_Button");
        UIEventListener.Get(Close_Button).onClick = OnReConnectButtonDown;
        m_lstUIImageButton.Add(Close_Button.GetComponent<UIImageButton>());

        m_clsReconnectDlg = GameObject.Find(m_strBasePath + "DialogPanle").GetComponent<BaseMenu>();

        m_clsConnectAnimSprite = GameObject.Find(m_strBasePath + "ConnectAnimSprite");
    }
    void Start()
    {

    }

    public void SetNetReciever(NetReciverBase clsNetReciver)
    {
        m_clsNetReciver = clsNetReciver;
    }

    void OnCloseButtonDown(GameObject button)
    {
        // Marks the connection as dropped before telling the receiver (if one is registered) and
        // hiding the board.
        TCPClient.SetNetState(TCPClient.NET_STATE.DisConnect);
        if (m_clsNetReciver)
        {
            m_clsNetReciver.ON_UI_DISCONNECT();
        }
        this.Show(false);
    }
    void OnReConnectButtonDown(GameObject button)
    {
        TCPClient.NET_AUTO_LOGIN();
        // Showing the board again runs OnShow, which clears the text and restarts the timer for
        // the new attempt.
        this.Show(true);
    }
    /// <summary>
    /// Restores the full 10 seconds and the connecting animation. Called on show and on each listed
    /// state change.
    /// </summary>
    public void TimeOutReset()
    {
        m_fNetTimeOut = MAX_CONNECT_TIME_OUT_TIME;
        m_bIsTimeOut = false;
        m_clsReconnectDlg.Show(false);
        NGUITools.SetActive(m_clsConnectAnimSprite, true);
    }
    /// <summary>
    /// Counts the timer down by the frame time once a frame, however often OnGUI calls it.
    /// </summary>
    public bool IsTimeOut()
    {
        if (m_nCountedFrame != Time.frameCount)
        {
            m_nCountedFrame = Time.frameCount;
            m_fNetTimeOut -= Time.deltaTime;
        }
        // The timer subtracts whole frame times, so it drops below zero on the first frame after
        // 10 seconds have passed since the last reset. Each further call while it is below zero
        // repeats the dialog and the callback.
        if (m_fNetTimeOut < 0)
        {
            m_bIsTimeOut = true;
            m_clsReconnectDlg.Show(true);
            NGUITools.SetActive(m_clsConnectAnimSprite, false);
            if (m_clsNetReciver)
            {
                m_clsNetReciver.ON_UI_CONNET_TEST_TIME_OUT();
            }
        }
        else
        {
            m_bIsTimeOut = false;
        }
        return m_bIsTimeOut;
    }
    void Update()
    {
        if (m_eCurState == TCPClient.NET_STATE.GameLogined || m_eCurState == TCPClient.NET_STATE.BillProcess)
        {
            this.Show(false);
        }
    }
    void OnGUI()
    {
        if (!m_bIsTimeOut && IsTimeOut())
        {
            // A timeout after login or during billing leaves TCPClient's state alone. Otherwise
            // the failure message replaces any debug text.
            if (m_eCurState != TCPClient.NET_STATE.GameLogined && m_eCurState != TCPClient.NET_STATE.BillProcess)
            {
                string strInfo = Lgg.LggA[(int)Lgg.LggID.net_msg_connect_fail] + "\n";
                m_clsNetStateInfo.text = strInfo;
                Debug.Log(TCPClient.GetNetState() + "SetNetState");
                // CONNECT_TIME_OUT has no case below, so when the check just after sees it, the
                // timer is not reset and the board stays timed out.
                TCPClient.SetNetState(TCPClient.NET_STATE.CONNECT_TIME_OUT);
            }
        }
        
        if (TCPClient.GetNetState() != m_eCurState)
        {
            m_eCurState = TCPClient.GetNetState();
            // Each listed state restarts the timer. For example, moving from Connect to
            // LoginConect after 6 seconds gives the next step a fresh 10 seconds. With debug info
            // on, a progress line is also appended.
            switch (m_eCurState)
            {
                case TCPClient.NET_STATE.Connect:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "开始连接\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.LoginConect:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "连接login服务器\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.LoginDisconnect:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "断开与登录服务器的连接\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.Game:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "转向GAME连接\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.GameConect:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "连接GAME服务器成功\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.GameLoginWaiting:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "等待游戏服务器相应\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.GameLogined:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "登录成功\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.Bill:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "连接账单服务器\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.BillConect:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "连接账单服务器成功\n";
                    }
                    TimeOutReset();
                    break;

                case TCPClient.NET_STATE.BillProcess:
                    if (GlobalClass.g_bShowDebugInfo)
                    {
                        m_clsNetStateInfo.text += "账单查询中\n";
                    }
                    TimeOutReset();
                    break;
            }
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        if (GlobalClass.g_bShowDebugInfo)
        {
            // In debug mode the log starts with a status line; otherwise a single space clears the
            // label.
            m_clsNetStateInfo.text = "准备连接网络\n";
        }
        else
        {
            m_clsNetStateInfo.text = " ";
        }
        TimeOutReset();
    }

    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        foreach (UIImageButton tmpUIButton in m_lstUIImageButton)
        {
            Lgg.setImageButton(tmpUIButton);
        }
    }
}
