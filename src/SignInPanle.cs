/*
 * Daily sign-in board. Start looks up its controls by scene path and gathers the SignInMilestone
 * children, the sign-in button sends a check-in query, and the server's answer arrives in
 * OnSignInSuccess. UpdateDate is the refresh step: it sets each milestone's state and computes the
 * coins the next sign-in pays from s_AwardList. When the board opens without a game login, it
 * hides itself, starts an automatic login and uses m_bReadyShow to reappear only if that login
 * succeeds; a failed login or a disconnect keeps it hidden.
 */
using UnityEngine;

public class SignInPanle : BaseMenu
{
   
    //7天每日登录奖励
    public static int[,] s_AwardList = 
    {
       //总步数, 奖励角币   
         {1,5}, {3,10},
         {5,25},{7,30},
         {16,55},{31,80},
    }; 

    /// <summary>
    /// s_AwardList has this many rows of (total sign-in threshold, coins) in rising threshold
    /// order, and UpdateDate reads rows 0 to MAX_LEVEL - 1, so the two must stay in step.
    /// </summary>
    private const int MAX_LEVEL = 6; //最大的登陆奖励阶段时间变量就是几天

    private SignInMilestone[] m_lstSignInMilestone; //签到进度列表
    
    //显示提示的
    protected ShowMessageText m_clsMessage;
  
    private int m_nNetxtAwardCoins;
 
    private UILabel m_Sign_In_Lablel;
    private UILabel m_SignInIntroduce; //签到的系统提示文字
  
    /// <summary>
    /// Set when OnShow hides the board to wait for a login; the login and disconnect handlers act
    /// only while it is set, and each clears it.
    /// </summary>
    private bool m_bReadyShow; //是否等待可以显示该页面了

    private UIImageButton m_clsSignInButton; //签到按钮
 
    private UISprite m_clsTitle;//标题
   
    private MenuManager m_clsMenuManager; //打开网页按钮的Manager
    // Use this for initialization
    void Start()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/Sign_In_Board/";
        //close Buttonp
        GameObject Close_Button = GameObject.Find(m_strBasePath + "Close_Button");
        UIEventListener.Get(Close_Button).onClick = this.OnCloseButton;

        //获取签到进度列表
        m_lstSignInMilestone = gameObject.GetComponentsInChildren<SignInMilestone>();



        //签到按钮
        GameObject clsSignInButton = GameObject.Find(m_strBasePath + "Sign_IN_Button");
        UIEventListener.Get(clsSignInButton).onClick = this.OnSignInButtonDwon;
        m_clsSignInButton = clsSignInButton.GetComponent<UIImageButton>();

        //显示的管理类
        m_clsMessage =
        GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();

     
       //登陆的天数
        m_Sign_In_Lablel =
            GameObject.Find(m_strBasePath + "Sign_In_Lablel").GetComponent<UILabel>();
        //签到需知
        m_SignInIntroduce =
         GameObject.Find(m_strBasePath + "Sign_In_Introduce").GetComponent<UILabel>();
        //标题
        m_clsTitle = GameObject.Find(m_strBasePath + "Title_Image").GetComponent<UISprite>();
        m_clsMenuManager =
        GetComponentInChildren<MenuManager>();
 
    }

    // Update is called once per frame
    void Update()
    {

    }

  
    private void OnCloseButton(GameObject button)
    {
        Show(false);
    }

  
    //检查按钮
    private void OnSignInButtonDwon(GameObject button)
    {
        // Nothing changes locally here; the count and coins change only when the result comes back
        // through OnSignInSuccess.
        TCPClient.SEND_QUERY_USER_CHECK_IN(PlayerData.m_tagLoginUserData.m_nUserId);
    }

    //更新数据
    private void UpdateDate()
    {
        int nFinishCount = -1;
        for (int i = 0; i < m_lstSignInMilestone.Length; i++)
        {
            if (PlayerData.m_tagLoginUserData.m_nTotalSignInCount >= m_lstSignInMilestone[i].m_nLimitDay)
            {

                m_lstSignInMilestone[i].SetState(SignInMilestone.MILESTONE_STATE.FINISH);
                nFinishCount = i;
            }
            else
            {
                m_lstSignInMilestone[i].SetState(SignInMilestone.MILESTONE_STATE.UNFINISH);
            }
        }

        // nFinishCount is the index of the last milestone whose limit the count reaches, and the
        // one after it becomes the next target. With limits 1, 3, 5 and a count of 4, indices 0
        // and 1 finish and index 2 is marked. If none finish, index 0 is marked; if all finish,
        // none is.
        if (nFinishCount < m_lstSignInMilestone.Length - 1)
        {
            nFinishCount++;
            m_lstSignInMilestone[nFinishCount].SetState(SignInMilestone.MILESTONE_STATE.NEX_MILESTONE);
        }



        //登陆天数：已经签到： 本次签到将获得角币： 
        int nTotalSignInCount = PlayerData.m_tagLoginUserData.m_nTotalSignInCount + 1;
        // The reward shown is for the sign-in about to happen, hence the count plus one. A count
        // of 4 gives 5, which lies between the {5,25} row and the next threshold of 7, so the
        // reward is 25 coins. A value of 31 or more falls through the loop and takes the last
        // row's 80.
        m_nNetxtAwardCoins = -1;
        for (int i = 0; i < MAX_LEVEL - 1; i++)
        {
            if (nTotalSignInCount >= s_AwardList[i, 0] && nTotalSignInCount < s_AwardList[i + 1, 0])
            {
                m_nNetxtAwardCoins = s_AwardList[i, 1];
                break;
            }
        }
        if (m_nNetxtAwardCoins < 0 && nTotalSignInCount >= s_AwardList[MAX_LEVEL - 1, 0])
        {
            m_nNetxtAwardCoins = s_AwardList[MAX_LEVEL - 1, 1];
        }


        m_Sign_In_Lablel.text = Lgg.LggA[(int)Lgg.LggID.gm_sign_msg1] + PlayerData.m_tagLoginUserData.m_nTotalSignInCount + Lgg.LggA[(int)Lgg.LggID.gm_sign_msg2] + m_nNetxtAwardCoins + Lgg.LggA[(int)Lgg.LggID.gm_sign_msg3];

    }

    //控制面板的打开
    protected override void OnShow()
    {
        base.OnShow();
        m_clsMenuManager.Show(true);
        //更新数据
        UpdateDate();

        // Data is refreshed before this check and again once a delayed login succeeds.
        if (TCPClient.GetNetState() != TCPClient.NET_STATE.GameLogined)
        {
            NGUITools.SetActive(gameObject, false);
            m_bReadyShow = true;
            //开始做登录
            TCPClient.NET_AUTO_LOGIN(); 
        } 
    }
    //初始化多语言UI数据


    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        m_SignInIntroduce.text = Lgg.LggA[(int)Lgg.LggID.gm_sign_Introduce];

        //签到按钮
        Lgg.setImageButton(m_clsSignInButton);//多语言处理按键
        //标题
        Lgg.setSprite(m_clsTitle); //多语言处理图片
      
        
    }

    //收到游戏用户登陆
    public void OnRcvGameUserLogin(int nResult)
    {
        if (m_bReadyShow)
        {
            if (nResult == (int)NET_HERBCODE.HCODE_USER_LOGIN_SUCC)
            {
                NGUITools.SetActive(gameObject, true);
                UpdateDate();
            }
            else
            {
                NGUITools.SetActive(gameObject, false);
            }
            m_bReadyShow = false;
        }
    }

    //收到断开连接			
    public void OnRcvDisConnect()
    {
        if (m_bReadyShow)
        {
            NGUITools.SetActive(gameObject, false);
            m_bReadyShow = false;
        }
    }
    //签到结果
    public void OnSignInSuccess(int nResult, int nAwardGoldCoin)
    {
        switch (nResult)
        {
            case 1:
                {
                    m_clsMessage.ShowMessage("+" + nAwardGoldCoin);
                    // The local count is raised before UpdateDate so the milestones and the next
                    // reward reflect this sign-in; the new total score is written to the player
                    // file in the same step.
                    PlayerData.m_tagLoginUserData.m_nTotalSignInCount++;
           
                    //增加总的角币
                    GlobalClass.UpdateTotalScore(nAwardGoldCoin);
                    GlobalClass.GetPlayerFile().WriteFile();
                    //更新数据
                    UpdateDate();

                }
                break;
            // Codes -1 to -3 each show their own localized failure message; any other code is
            // ignored.
            case -1:
                {
                    m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_sign_net_msg1]); 
                }
                break;
            case -2:
                {
                    m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_sign_net_msg2]); 
                }
                break;
            case -3:
                {                   
                    m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_sign_net_msg3]); 
                }
                break;
        }
    }
}
