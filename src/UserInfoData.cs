/*
 * Drives the user-info tab of the settings panel. Showing it starts an auto-login when the client
 * is not logged in. OnShow localizes the labels once, then fills them from PlayerData, cutting the
 * account name and nickname to 12 characters. The save button sends a nickname change over
 * TCPClient and stays hidden until the reply. The two ON_ handlers turn server result codes into
 * messages, and a connect timeout hides the panel.
 */
using UnityEngine;

public class UserInfoData : BaseMenu {
    UIInput m_nickName;
    UILabel m_accountNumber;
    UILabel m_currentLevel;
    UILabel m_goldCoin;
    GameObject m_saveBtn;
    string NewNickName;

    ShowMessageText m_clsMessage;
    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/SettingPanel/TableListPanel/S_UserInfoPanel/";
        m_clsMessage = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();
        m_saveBtn = GameObject.Find(m_strBasePath + "m_saveBtn");
        m_nickName = GameObject.Find(m_strBasePath + "Input").GetComponent<UIInput>();

        m_accountNumber = GameObject.Find(m_strBasePath + "m_accountNumber").GetComponent<UILabel>();
        m_currentLevel = GameObject.Find(m_strBasePath + "m_currentLevel").GetComponent<UILabel>();
        m_goldCoin = GameObject.Find(m_strBasePath + "m_goldCoin").GetComponent<UILabel>();
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(m_saveBtn).onClick = this.save;

        // With the Japanese language prefix, the nickname field accepts at most 10 characters.
        if (Lgg.ui_prefix == "JP_")
        {
            m_nickName.maxChars = 10;
            Debug.Log("kk");
        }
    }

    private void InitControl()
    {
        //text
        GameObject.Find(m_strBasePath + "accountNumber").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.mm_ui_account_lable];
        GameObject.Find(m_strBasePath + "nickName").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.mm_ui_nike_lable];
        GameObject.Find(m_strBasePath + "level").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.mm_ui_level_lable];
        GameObject.Find(m_strBasePath + "goldCoin").GetComponent<UILabel>().text = Lgg.LggA[(int)Lgg.LggID.mm_ui_coin_count_lable]; 

        //button
        Lgg.setSprite(GameObject.Find(m_strBasePath + "m_saveBtn/Background").GetComponent<UISprite>());
        Lgg.setImageButton(GameObject.Find(m_strBasePath + "m_saveBtn").GetComponent<UIImageButton>());
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Nick Name="+ m_nickName.text);
        //网络断开，关界面
        if (TCPClient.GetNetState() == TCPClient.NET_STATE.CONNECT_TIME_OUT)
        {
            Show(false);
        }
    }

    public void ON_RECV__GAME_USER_LOGIN(int nResult)
    {
        // Result codes other than the ones listed are ignored.
        switch (nResult)
        {
            // A login success refreshes the fields; -1 to -4 show the matching
            // localized text.
            case (int)NET_HERBCODE.HCODE_USER_LOGIN_SUCC:
                Debug.Log("登录成功！");
                fillContent();
                break;
            case -1:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.net_msg_login_error_unkown]);
                break;
            case -2:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.net_msg_sever_link_error]);
                break;
            case -3:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.net_msg_password_error]);
                break;
            case -4:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.net_msg_login_expire]);
                break;
        }
    }

    public override void Show(bool bShow)
    {

        // The login request is sent before the base class shows the panel. A refresh then follows
        // in the login reply handler when it succeeds.
        if (bShow && TCPClient.GetNetState() != TCPClient.NET_STATE.GameLogined)
        {
            TCPClient.NET_AUTO_LOGIN();
        }

        base.Show(bShow);
    }

    protected override void OnShow()
    {
        base.OnShow();
        // Label text and button images are localized only on the first showing. The data fields
        // below refresh on every showing.
        if (!isInitLgg)
        {
            InitControl();
            isInitLgg = true;
        }
        fillContent();

    }
    bool isInitLgg = false;
    public void fillContent()
    {
        string name = string.Empty;
        string nickname = string.Empty;

        // Both names are cut to their first 12 characters for display. A 15-character name shows
        // only 12.
        if (PlayerData.m_tagLoginUserData.m_strUserName.Length > 12)
        {
            name = PlayerData.m_tagLoginUserData.m_strUserName.Substring(0, 12);
        }
        else
        {
            name = PlayerData.m_tagLoginUserData.m_strUserName;
        }

        if (PlayerData.m_tagLoginUserData.m_strNickName.Length > 12)
        {
            nickname = PlayerData.m_tagLoginUserData.m_strNickName.Substring(0, 12);
        }
        else
        {
            nickname = PlayerData.m_tagLoginUserData.m_strNickName;
        }

        m_accountNumber.text = name;
        m_currentLevel.text = "LV" + PlayerData.g_tagPlayerData.nCurLevel.ToString();
        m_goldCoin.text = PlayerData.g_tagPlayerData.m_nMyCoins.ToString();
        m_nickName.text = nickname;
        // The save button is offered only when the shown nickname equals the shown account name.
        // For example, account "player01" with nickname "player01" shows it, and any other
        // nickname hides it.
        if (name == nickname)
        {
            NGUITools.SetActive(m_saveBtn, true);
        }
        else
        {
            NGUITools.SetActive(m_saveBtn, false);
        }
        Debug.Log("enter fillContent  Length:" + PlayerData.m_tagLoginUserData.m_strNickName.Length +" m_nickName: "+ PlayerData.m_tagLoginUserData.m_strNickName);
    }

    void save(GameObject button)
    {
        // An unchanged nickname sends no request; one longer than 12 characters is shown cut to 12.
        if (m_nickName.text == PlayerData.m_tagLoginUserData.m_strNickName.Substring(0, System.Math.Min(12, PlayerData.m_tagLoginUserData.m_strNickName.Length)))
            return;
        NewNickName = m_nickName.text;
        TCPClient.SEND_GAME_CHANGE_USER_INFO(NewNickName, PlayerData.m_tagLoginUserData.m_nUserId);
        // Hidden until the server replies. A failure reply shows it again, and success leaves it
        // hidden.
        NGUITools.SetActive(m_saveBtn, false);
    }
    void clearInput(GameObject button)
    {
        m_nickName.text = string.Empty;
    }
    public void ON_RCV_GAME_CHANGE_USER_INFO(int nResult)
    {
        switch (nResult)
        {
            case 1:
                m_clsMessage.ShowMessage("修改昵称成功！");
                // On success, the new nickname is stored in the login data and the player file is
                // written. Later fillContent calls therefore show it.
                PlayerData.m_tagLoginUserData.m_strNickName = NewNickName;
                GlobalClass.GetPlayerFile().WriteFile();
                break;
            case -1:
                m_clsMessage.ShowMessage("修改昵称失败！");
                NGUITools.SetActive(m_saveBtn, true);
                break;
            case -2:
                m_clsMessage.ShowMessage("失去和data服务的链接，请稍候再试。");
                NGUITools.SetActive(m_saveBtn, true);
                break;
        }
    }
}
