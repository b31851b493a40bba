/*
 * Runs one timed challenge round and reports its kill count to the server. Awake finds the UI,
 * resets the static kill and coin counters, and wires the shoot and finish buttons; each shot
 * costs coins through the static UpdateChallengeTotalScore. Update counts the round timer down.
 * Once GameOver sets the state to ChallengeOver, Update polls the network each frame until the
 * player is logged in, and then SendGameResult sends the result. The two OnRev methods take the
 * server's reply and fill the result dialog, and on the accepting side they also pay out coins.
 */
using UnityEngine;


// 控制每场小游戏的类, 游戏过程中可以控制游戏结束的时间
// 积分的显示等
public class ChallengeGame : BaseMenu
{
    /// <summary>
    /// Public and static; this class only reads it and zeroes it in Awake, and SendGameResult sends
    /// it as the round's score.
    /// </summary>
    public static int s_nKillMonsters = 0;  // 击中怪物数量


    /// <summary>
    /// Coin balance for the round. It is static so the static UpdateChallengeTotalScore can change
    /// it, and Awake sets it back to 50 for each round.
    /// </summary>
    private static int m_nChallengeTotalScore = 50;  // 当前积分
    private static UIScore m_clsMyScore; // 本人积分

    private OpenFire m_clsOpenFire; // 发射弹药
 
    private GameTimer m_clsUITime; // 显示挑战剩余时间
    private float m_fMAXBossLifeTime = 180f; // 总挑战剩余时间
    /// <summary>
    /// Seconds left in the round, counted down from m_fMAXBossLifeTime by Time.deltaTime each
    /// frame.
    /// </summary>
    private float m_fBossLifeOldTime;  // 上一次时间 用来保存时间数量

    private bool m_bInitChallengeTime; // 是否初始化挑战时间

    private ShowMessageText m_clsMessage;


    /// <summary>
    /// Starts as DisConnect, the enum's first value, because nothing sets it before GameOver;
    /// OnFinishGame relies on the enum order when it compares with SendResul.
    /// </summary>
    private CHALLENGE_NET_STATE m_eState;


    private int m_nCurAwardGoldCoin = -1; // 奖励金币
    private ChallengeResultDialog m_clsChallengeResultDialog;

    public enum CHALLENGE_NET_STATE
    {
        DisConnect, // 没有联网
        ChallengeOver, // 挑战结束，检测是否网络连接
        Connect, // 正在链接
        SendResul, // 发送结果

        RecieveResul, // 收到结果
    }

	void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/";

        // 发射
        GameObject clsOBJButton = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ShootButton");
        UIEventListener.Get(clsOBJButton).onClick = OnFireCoin;

        // 完成游戏评分
        clsOBJButton = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/FinishChallengeButton");
        UIEventListener.Get(clsOBJButton).onClick = OnFinishGame;

        // 敌方界面
        m_clsOpenFire = GameObject.Find("CollisionModles/AIPitchingMachineRoot/AIPitchingMachine/FirePoint").GetComponent<OpenFire>();

        // 我的界面
        m_clsMyScore = GameObject.Find(m_strBasePath + "CoinPanel/MyScorePanel").GetComponent<UIScore>();

        m_clsUITime = GameObject.Find(m_strBasePath + "TimerPanel").GetComponent<GameTimer>();

        m_fBossLifeOldTime = m_fMAXBossLifeTime;
        m_bInitChallengeTime = true;

        m_clsChallengeResultDialog = GameObject.Find(m_strBasePath + "ResultDialog").GetComponent<ChallengeResultDialog>();

        m_clsMessage = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();


        s_nKillMonsters = 0;
        m_nChallengeTotalScore = 50;    

        SetPlayerCoins(m_nChallengeTotalScore);
	}

    public void GameOver()
    {
        m_bInitChallengeTime = false;
        m_eState = CHALLENGE_NET_STATE.ChallengeOver;
        Debug.Log("GameOver():" + s_nKillMonsters);
    }

    void Update()
    {
        // 挑战游戏时间到，更改状态为挑战结束
        if (m_bInitChallengeTime)
        {
            m_fBossLifeOldTime = m_fBossLifeOldTime - Time.deltaTime;

            // The cast truncates toward zero, so 179.9 seconds shows as 179 and the last fraction
            // of a second shows as 0.
            m_clsUITime.SetTime((int)m_fBossLifeOldTime);

            // GameOver clears m_bInitChallengeTime, so the countdown stops after the first frame
            // at or below zero.
            if (m_fBossLifeOldTime <= 0)
            {
                GameOver();
            }
        }

        switch (m_eState)
        {
            case CHALLENGE_NET_STATE.ChallengeOver:   // 挑战结束
                // When already logged in, the result goes out in the same frame; otherwise an auto
                // login starts, and the Connect case polls every frame until it succeeds.
                if (TCPClient.GetNetState() == TCPClient.NET_STATE.GameLogined)
                {
                    SendGameResult();
                }
                else 
                {
                    m_eState = CHALLENGE_NET_STATE.Connect;
                    TCPClient.NET_AUTO_LOGIN();
                }                          
                break;

            case CHALLENGE_NET_STATE.Connect: // 正在链接
                if (TCPClient.GetNetState() == TCPClient.NET_STATE.GameLogined)
                {
                    SendGameResult();
                }
                break;

            default:
                break;

        }
    }

    void SendGameResult()
    {
        // The challenger sends both user IDs, while the accepting player sends the stored
        // challenge ID with its own user ID.
        if (PlayerData.g_challengeInfo.m_bIsChallenge)
        {
            TCPClient.SEND_QUERY_CHALLENGE_RESULT(PlayerData.g_challengeInfo.nUserID,
                PlayerData.g_challengeInfo.nOpponentUserID,
                s_nKillMonsters);
        }
        else
        {
            TCPClient.SEND_QUERY_ACCEPT_CHALLENGE_RESULT(PlayerData.g_challengeInfo.llChallengeID,
             PlayerData.g_challengeInfo.nUserID,
             s_nKillMonsters);
        }

        // Moving past ChallengeOver and Connect keeps Update from sending the result a second
        // time.
        m_eState = CHALLENGE_NET_STATE.SendResul;
    }

    public void OnRevChallengeResult(int nResult)
    {
        m_clsChallengeResultDialog.Show(true);
        // RecieveResul comes after SendResul, so the finish button can no longer end the round.
        m_eState = CHALLENGE_NET_STATE.RecieveResul;

        switch (nResult)
		{
			case 1: // 赢了
				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg1] + 
				s_nKillMonsters + Lgg.LggA[(int)Lgg.LggID.chll_result_msg2] + PlayerData.g_challengeInfo.m_strChallengeAccpperUserName + Lgg.LggA[(int)Lgg.LggID.chll_result_msg3]);
				break;
			case -1:	// 挑战者与被挑战者的ID与数据库存储的不一致
				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg4]);
				break;
			case -2:	// 挑战者超时发送
				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg5]);
				break;
			case -3:	// 没有找到对手的ID
				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg6]);
				break;
			// Any other result code leaves the dialog text as it was.
			default:
				break;
		}
    }

    public void OnRevChallengeAccepteResult(int nResult)
    {
        Debug.Log("OnRevChallengeAccepteResult:" + nResult);
        m_clsChallengeResultDialog.Show(true);
        m_eState = CHALLENGE_NET_STATE.RecieveResul;

        switch (nResult)
		{
			case 1:
				// 胜利
				m_nCurAwardGoldCoin = 20;
				m_clsMessage.ShowMessage("+" + m_nCurAwardGoldCoin);
				GlobalClass.UpdateTotalScore(m_nCurAwardGoldCoin);
				GlobalClass.GetPlayerFile().WriteFile();

				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg1] + s_nKillMonsters + Lgg.LggA[(int)Lgg.LggID.chll_result_msg2] + 
				PlayerData.g_challengeInfo.m_strChallengeAccpperUserName + Lgg.LggA[(int)Lgg.LggID.chll_result_msg3]);

				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg1] + 
				s_nKillMonsters + Lgg.LggA[(int)Lgg.LggID.chll_result_msg7] + m_nCurAwardGoldCoin + Lgg.LggA[(int)Lgg.LggID.chll_result_msg8]);
				break;
			case 2:
				// 失败
				m_nCurAwardGoldCoin = 0;
				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg1] + s_nKillMonsters + Lgg.LggA[(int)Lgg.LggID.chll_result_msg9]);
				break;
			case 3:
				// 平局
				m_nCurAwardGoldCoin = 10;
				m_clsMessage.ShowMessage("+" + m_nCurAwardGoldCoin);
				GlobalClass.UpdateTotalScore(m_nCurAwardGoldCoin);
				GlobalClass.GetPlayerFile().WriteFile();

				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg1] + 
				s_nKillMonsters + Lgg.LggA[(int)Lgg.LggID.chll_result_msg10] + m_nCurAwardGoldCoin + Lgg.LggA[(int)Lgg.LggID.chll_result_msg8]);
				break;
			
			case -1:
				// 挑战者与被挑战者的ID与数据库存储的不一致
				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg11]);
				break;
			case -2:
				// 挑战者超时发送
				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg12]);
				break;
			case -3:
				// 设置挑战信息的挑战的ID与查询到的记录数据库数据不匹配
				m_clsChallengeResultDialog.SetText("    " + Lgg.LggA[(int)Lgg.LggID.chll_result_msg13]);
				break;
			default:
				break;
		}
    }

    void OnFireCoin(GameObject button)
    {
        // A shot needs at least m_nBasePower coins. With a base power of 2, a balance of 50 drops
        // to 48, and a balance of 1 fires nothing.
        if (ChallengeGame.m_nChallengeTotalScore < GlobalClass.m_nBasePower)
        {
        } else{
            SetPlayerCoins(UpdateChallengeTotalScore(-1));
            m_clsOpenFire.Fire(); 
           
        }
    }

    void OnFinishGame(GameObject button)
    {
        // Once the result is sent the game is over, so a later press sends nothing again.
        if (m_eState < CHALLENGE_NET_STATE.SendResul)
        {
            // From Connect this sets the state back to ChallengeOver, so the next Update checks
            // the login again.
            GameOver();
        }
    }

    public static int UpdateChallengeTotalScore(int nAddScore)
    {
        // The change is scaled by m_nBasePower, so an argument of -1 with a base power of 3
        // removes 3 coins.
        m_nChallengeTotalScore += nAddScore * GlobalClass.m_nBasePower;
        SetPlayerCoins(m_nChallengeTotalScore);
       
        return m_nChallengeTotalScore;
    }

    private static bool SetPlayerCoins(int nNumber)
    {
        // Uses Unity's object-to-bool test, so it returns false and shows nothing while the score
        // widget has not been found or has been destroyed.
        if(m_clsMyScore)
        {
            m_clsMyScore.SetScoreText(nNumber);
            return true;
        }
		
		return false;
    }

}
