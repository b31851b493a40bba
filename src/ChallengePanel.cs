/*
 * Runs the challenge screen: showing it starts a chain of server queries, and each network
 * callback advances the chain one step. The chain runs from an optional auto-login, to the user's
 * last-week rank, the last-week top list, this week's rank list and finally the user's own
 * this-week rank. m_eNetType records the current step. ShowChildMenu keeps only one of the four
 * child panels visible at a time. The class also sends challenge or accept requests, copies the
 * rival data from the VS dialog into PlayerData.g_challengeInfo on success, and then switches to
 * the challenge game scene.
 */
using UnityEngine;


public class ChallengePanel : BaseMenu
{
    private ShowMessageText m_clsMessage;
    private RewardRankItemListManager m_rewardRankItemListManager;
    private RankListItemManager m_rankListManager;
    private UserRankingInfoPanel m_clsUserRankingInfoPanel;
    private BaseMenu m_ranking;
    private BaseMenu m_rewardRankingPanel;
    private IsChallengePanel m_isChallengePanel;
    private MyChallengePanel m_myChallengePanel;
    private GameObject m_objItemsRoot;
    /// <summary>
    /// Holds the last type passed to ShowChildMenu; it is kept even when that call hides
    /// everything.
    /// </summary>
    private Show_Type m_eShowType;

    /// <summary>
    /// Chooses which child panel ShowChildMenu reveals; ShowAll applies bShow to all four, and the
    /// other values each reveal one panel.
    /// </summary>
    public enum Show_Type
    {
        ShowAll = 0,
        Ranking_list,
        MyChallenge_list,
        Last_Ranking_list,
        VS_Dialoge,

    }

    public enum Net_State
    {
        Sleep = 0,
        GAME_LOGIN,
        LAST_WEEK_RANK,
        LAST_WEEK_TOP_RANK_LIST,
        THIS_WEEK_RANK,
        THIS_WEEK_MY_RANK,
        SHOW_NORMAL
    }
     
    /// <summary>
    /// Step of the query chain. OnRecvUserLogin and OnRcvDisConnect act only while it is
    /// GAME_LOGIN, so a login or disconnect outside the chain is ignored.
    /// </summary>
    private Net_State m_eNetType;

    /// <summary>
    /// GameObject.Find returns only active objects, so every child panel and list grid under these
    /// fixed paths must be active when Awake runs, or GetComponent is called on null.
    /// </summary>
    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/";
        m_isChallengePanel = GameObject.Find(m_strBasePath + "IsChallengePanel").GetComponent<IsChallengePanel>();
        m_myChallengePanel = GameObject.Find(m_strBasePath + "MyChallengePanel").GetComponent<MyChallengePanel>();
        m_ranking = GameObject.Find(m_strBasePath + "RankingPanel").GetComponent<BaseMenu>();
        m_rewardRankingPanel = GameObject.Find(m_strBasePath + "RewardRankingPanel").GetComponent<BaseMenu>();
        m_clsMessage = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();

        m_rewardRankItemListManager = GameObject.Find(m_strBasePath + "RewardRankingPanel/OtherRankingInfoPanel/UIGrid").GetComponent<RewardRankItemListManager>();
        m_rankListManager = GameObject.Find(m_strBasePath + "RankingPanel/OtherRankingInfoPanel/UIGrid").GetComponent<RankListItemManager>();
        m_clsUserRankingInfoPanel = GameObject.Find(m_strBasePath + "RankingPanel/UserRankingInfoPanel").GetComponent<UserRankingInfoPanel>();
        m_objItemsRoot = GameObject.Find("ItemsRoot");

    }

    void Start()
    {

    }

    /// <summary>
    /// Number keys 1, 2 and 3 show three of the localized network error messages through the shared
    /// message board.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_unknow_err]);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_err_time_1]);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_disconnect]);
        }
    }

    /// <summary>
    /// Shows or hides all four child panels together; ShowChildMenu uses it to clear the screen
    /// before revealing one.
    /// </summary>
    private void ShowAllMenu(bool bShow)
    {

        m_isChallengePanel.Show(bShow);
        m_myChallengePanel.Show(bShow);
        m_rewardRankingPanel.Show(bShow);
        m_ranking.Show(bShow);
    }

    /// <summary>
    /// Hides everything first and then applies bShow to the chosen panel only. For example,
    /// (Ranking_list, true) leaves only the ranking panel visible, and any type with bShow false
    /// leaves all four hidden.
    /// </summary>
    public void ShowChildMenu(Show_Type eType, bool bShow)
    {
        ShowAllMenu(false);
        m_eShowType = eType;

        switch (m_eShowType)
        {
            case Show_Type.ShowAll:
                {
                    ShowAllMenu(bShow);
                    break;
                }
            case Show_Type.Last_Ranking_list:
                {
                    m_rewardRankingPanel.Show(bShow);
                    break;
                }
            case Show_Type.MyChallenge_list:
                {
                    m_myChallengePanel.Show(bShow);
                    break;
                }
            case Show_Type.Ranking_list:
                {
                    m_ranking.Show(bShow);
                    break;
                }
            case Show_Type.VS_Dialoge:
                {
                    m_isChallengePanel.Show(bShow);
                    break;
                }
            default:
                { break; }
        }
    }

    /// <summary>
    /// Children start hidden. Each reply callback reveals its own panel, so nothing is visible
    /// until the first successful reply.
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();
        ShowAllMenu(false);

        if (TCPClient.GetNetState() != TCPClient.NET_STATE.GameLogined)
        {       //If not login, now try to login.

            m_eNetType = Net_State.GAME_LOGIN;
            TCPClient.NET_AUTO_LOGIN();
        }
        else
        {
            m_eNetType = Net_State.LAST_WEEK_RANK;
            // Already logged in, so the chain skips the login step and starts directly at the
            // last-week rank query.
            TCPClient.SEND_QUERY_USER_LAST_WEEK_RANK(PlayerData.m_tagLoginUserData.m_nUserId);
        }
    }

    /// <summary>
    /// The result argument is not examined. Any login reply during the GAME_LOGIN step continues
    /// the chain with the last-week rank query.
    /// </summary>
    public void OnRecvUserLogin(int reult)
    {
        if (m_eNetType == Net_State.GAME_LOGIN)
        {
            m_eNetType = Net_State.LAST_WEEK_RANK;
            TCPClient.SEND_QUERY_USER_LAST_WEEK_RANK(PlayerData.m_tagLoginUserData.m_nUserId);
        } 
    }

    /// <summary>
    /// A disconnect during the login step hides all child panels and parks the chain in Sleep. In
    /// any later step it is ignored here.
    /// </summary>
    public void OnRcvDisConnect()
    {
        if (m_eNetType == Net_State.GAME_LOGIN)
        {
            ShowChildMenu(Show_Type.ShowAll, false);
            m_eNetType = Net_State.Sleep;
        }
    }

    public void OnRcvTagAckQueryUserLastWeekRank(tagAckQueryUserLastWeekRank list)
    {
        // A failed last-week query does not stop the chain; it jumps straight to the this-week
        // ranking through OnLastWeekTop20RankListClosed.
        if (list.nResult != 1)
        {
            OnLastWeekTop20RankListClosed();
            return;
        }

        switch (list.nResult)
        {
            case 1:
                ShowChildMenu(Show_Type.Last_Ranking_list, true);

                // Only a positive award adds coins and shows a message. For example, 50 coins
                // shows the localized prefix followed by "50".
                if (list.rank.nAwardGoldCoin > 0)
                {
                    GlobalClass.UpdateTotalScore(list.rank.nAwardGoldCoin, false);
                    m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_get_coin] + list.rank.nAwardGoldCoin);                    
                }

                // Rank, coin award and kill count are passed as strings to the reward list header.
                m_rewardRankItemListManager.setUserInfo(list.rank.nRank.ToString(), list.rank.nAwardGoldCoin.ToString(), list.rank.nKillMonsters.ToString());

                // The top list is requested only after the user's own row has been filled, and its
                // reply is handled in OnRcvAckQueryLastWeekTop20RankList.
                m_eNetType = Net_State.LAST_WEEK_TOP_RANK_LIST;
                TCPClient.SEND_QUERY_USER_LAST_WEEK_TOP_RANK_LIST(PlayerData.m_tagLoginUserData.m_nUserId);
                
                break;
            case 2:
                {
                    break;
                }
            case -1:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_unknow_err]);
                break;
            case -2:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_disconnect]);
                break;
            case -3:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_no_list_data]);
                break;

            default:
                { break; }
        }
        
    }


    /// <summary>
    /// Fills the reward list on result 1 and otherwise only shows a message. It does not advance
    /// the chain; that happens through OnLastWeekTop20RankListClosed.
    /// </summary>
    public void OnRcvAckQueryLastWeekTop20RankList(tagAckQueryLastWeekTopRankList list)
    {
        switch (list.nResult)
        {
            case 1:
                m_rewardRankItemListManager.updateData(list);
                break;
            case -1:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_unknow_err]);
                break;
            case -2:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_disconnect]);
                break;
            case -3:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_no_list_data]);
                break;

            default:
                { break; }
        }     
    }

    /// <summary>
    /// Starts the this-week part of the chain. It is public so it can be called when the last-week
    /// view closes, and it is also called directly when the last-week query fails. The second
    /// argument is passed as 0.
    /// </summary>
    public void OnLastWeekTop20RankListClosed()
    {

        m_eNetType = Net_State.THIS_WEEK_RANK;
        TCPClient.SEND_QUERY_THIS_WEEK_RANK_LIST(PlayerData.m_tagLoginUserData.m_nUserId, 0);
    }
    /// <summary>
    /// Final list step of the chain. On success it shows the ranking panel and then asks for the
    /// user's own row.
    /// </summary>
    public void OnRcvAckQueryThisWeekRankList(tagAckQueryThisWeekRankList list)
    {
        switch (list.nResult)
        {
            case 1:
                ShowChildMenu(Show_Type.Ranking_list, true);
                m_rankListManager.updateData(list);
                // Kept in a static field so OnEnterMyChallenge and OnBackToRankList can rebuild
                // their views without asking the server again.
                Ranking.m_list = list;
                
                m_eNetType = Net_State.THIS_WEEK_MY_RANK;
                TCPClient.SEND_QUERY_USER_THIS_WEEK_RANK(PlayerData.m_tagLoginUserData.m_nUserId);
                
                break;
            case -1:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_unknow_err]);
                break;
            case -2:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_disconnect]);
                break;
            case -3:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_no_list_data]);
                break;

            default:
                { break; }
        }

        // Runs after the switch, so the error message is shown first. Any result other than 1,
        // including codes not listed above, closes the whole challenge panel and parks the chain.
        if (list.nResult != 1)
        {
            Show(false);
            m_eNetType = Net_State.Sleep;
        }
        
    }

    /// <summary>
    /// Last step of the chain. On success it fills the user's row in the ranking panel; m_eNetType
    /// stays at THIS_WEEK_MY_RANK.
    /// </summary>
    public void OnRcvAckQueryUserThisWeekRank(tagAckQueryUserThisWeekRank nData)
    {
        switch (nData.nResult)
        {
            case 1:
                m_clsUserRankingInfoPanel.SetUserInfo(nData);
                break;
            case -1:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_unknow_err]);
                break;
            case -2:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_disconnect]);
                break;
            case -3:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_no_list_data]);
                break;

            default:
                { break; }
        }
    }

    public void OnExitChallengePanle()
    {
        Show(false);
    }

    /// <summary>
    /// Uses the list stored by OnRcvAckQueryThisWeekRankList, so it must not run before that reply
    /// has succeeded at least once.
    /// </summary>
    public void OnEnterMyChallenge()
    {
        ShowChildMenu(Show_Type.MyChallenge_list, true);
        m_myChallengePanel.SetMyChallengeData(Ranking.m_list);
    }

    public void OnBackToRankList()
    {
        ShowChildMenu(Show_Type.Ranking_list, true);
        m_rankListManager.updateData(Ranking.m_list);
    }

    /// <summary>
    /// Only one of the two IDs is used. A challenger sends the rival's user ID, and an accepter
    /// sends the existing challenge ID.
    /// </summary>
    public void OnQueryChallenge(bool bIsChallenger, int nRivalUserID, long nChallengeID)
    {

        
        if (bIsChallenger)
        {
            TCPClient.SEND_QUERY_CHALLENGE(PlayerData.m_tagLoginUserData.m_nUserId, nRivalUserID);
        }
        else
        {
            TCPClient.SEND_QUERY_ACCEPT_CHALLENGE(nChallengeID, PlayerData.m_tagLoginUserData.m_nUserId);
        }
    }

    /// <summary>
    /// On success the rival's ID, nickname and challenge ID are read from the VS dialog panel, so
    /// that panel must still hold the chosen rival when the reply arrives.
    /// </summary>
    public void OnRcvAckChallenge(tagAckChallenge ack)
    {
        switch (ack.nResult)
        {
            case 1:
                PlayerData.g_challengeInfo.nOpponentUserID = m_isChallengePanel.m_nRivalUserID;
                PlayerData.g_challengeInfo.nUserID = PlayerData.m_tagLoginUserData.m_nUserId;
                PlayerData.g_challengeInfo.m_strChallengeAccpperUserName = m_isChallengePanel.m_strRivalNickName;
                // true marks the local user as the one who issued the challenge;
                // OnRcvAckAcceptChallenge sets false for the accepting side.
                PlayerData.g_challengeInfo.m_bIsChallenge = true;
                PlayerData.g_challengeInfo.llChallengeID = m_isChallengePanel.llChallengeID;
                
                OnChallengeGameGo();

                break;

            case -1:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_unknow_err]);
                break;

            case -2:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_err_just_one_time]);
                break;
            case -3:
                // This code shows a literal string, not an entry from the language table.
                m_clsMessage.ShowMessage("今天您已挑战了20次，还是休息一下吧。");
                break;
            case -4:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_err_rest]);
                break;
            case -5:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_err_is_owner]);
                break;

            case -6:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_err_time_1]);
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Mirrors OnRcvAckChallenge for the accepting side. It fills the same global challenge info
    /// and then loads the game scene.
    /// </summary>
    public void OnRcvAckAcceptChallenge(tagAckAcceptChallenge ack)
    {
        switch (ack.nResult)
        {
            case 1:
                PlayerData.g_challengeInfo.nOpponentUserID = m_isChallengePanel.m_nRivalUserID;
                PlayerData.g_challengeInfo.nUserID = PlayerData.m_tagLoginUserData.m_nUserId;
                PlayerData.g_challengeInfo.m_strChallengeAccpperUserName = m_isChallengePanel.m_strRivalNickName;
                PlayerData.g_challengeInfo.llChallengeID = m_isChallengePanel.llChallengeID;
                PlayerData.g_challengeInfo.m_bIsChallenge = false;
                OnChallengeGameGo();
                break;

            case -1:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_unknow_err]);
                break;

            case -2:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_err_chll]);
                break;

            case -3:
            	m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_chll_net_msg_err_time_2]);
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Leaves this scene for the challenge game; g_challengeInfo must be filled before this call.
    /// </summary>
    private void OnChallengeGameGo()
    {
        
        GlobalClass.NextScence(GlobalClass.ScenceName.ChallengesGame);
    }
   
}
