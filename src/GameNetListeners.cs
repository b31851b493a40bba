/*
 * Passes network replies to the scene's sign-in, challenge and shop UI. Each RCV_ override calls
 * the base handler and stores the reply's payload or result code in a field. Update later hands
 * the stored data to the panel that matches m_nNetType, then resets it to NO_MESSAGE so the same
 * reply is not dispatched again next frame. A second switch on m_nClientType tells the sign-in and
 * challenge panels about a disconnect and is reset the same way. Awake must find every panel
 * before Update dispatches anything.
 */
using UnityEngine;

public class GameNetListeners : NetReciverBase 
{
	private SignInPanle			m_clsSignInPanle;
	/// <summary>
	/// Gold award from the latest check-in reply, handed to the sign-in panel together with
	/// m_nResult.
	/// </summary>
	private int					m_nAwardGoldCoin;
	private Ranking 			m_clsRanking;
	private MyChallengePanel	m_myChallengePanel;
	private RewardRankingPanel	m_rewardRankingPanel;
	private IsChallengePanel	m_isChallengePanel;
	private UserRankingInfoPanel	m_userRankingInfoPanel;
	private ChallengePanel		m_challengePanel;
	
	/// <summary>
	/// Latest payload of each reply type. Each is kept until Update passes it to the challenge
	/// panel and is replaced by the next reply of its type.
	/// </summary>
	private tagAckQueryThisWeekRankList			m_tagAckQueryThisWeekRankList;
	private tagAckQueryLastWeekTopRankList		m_tagAckQueryLastWeekTopRankList;
	private tagAckAcceptChallenge				m_tagAckAcceptChallenge;
	private tagAckChallenge						m_tagAckChallenge;
	private tagAckQueryUserLastWeekRank			m_tagAckQueryUserLastWeekRank;
	private tagAckQueryUserThisWeekRank			m_tagAckQueryUserThisWeekRank;
	private tagAckUserLogin						m_tagAckUserLogin;
	
	private AppleShopAPI						m_clsAppleShopAPI;
	
	/// <summary>
	/// Result code shared by check-in, login and recharge replies, so the last of those to arrive
	/// decides it. Both start at -1, and only the recharge reply sets m_nErroCode.
	/// </summary>
	private int m_nResult = -1;
	private int m_nErroCode = -1;
	
	void Awake()
	{
		// Every panel below is looked up under this UI root by its full hierarchy path, so
		// renaming or moving one in the scene breaks this lookup.
		string strDir = "UI Root (2D)/UIRoot/UIPanel/";
		m_clsSignInPanle = GameObject.Find( strDir + "Sign_In_Board").GetComponent<SignInPanle>();
		m_clsRanking = GameObject.Find( strDir + "ChallengePanel/RankingPanel").GetComponent<Ranking>();
		m_myChallengePanel = GameObject.Find( strDir + "ChallengePanel/MyChallengePanel").GetComponent<MyChallengePanel>();
		m_rewardRankingPanel = GameObject.Find( strDir + "ChallengePanel/RewardRankingPanel").GetComponent<RewardRankingPanel>();
		m_isChallengePanel = GameObject.Find( strDir + "ChallengePanel/IsChallengePanel").GetComponent<IsChallengePanel>();
		m_challengePanel = GameObject.Find( strDir + "ChallengePanel").GetComponent<ChallengePanel>();
		m_userRankingInfoPanel = GameObject.Find( strDir + "ChallengePanel/RankingPanel/UserRankingInfoPanel").GetComponent<UserRankingInfoPanel>();
		
		
		// Looked up on this listener's own GameObject, not in the UI tree.
		m_clsAppleShopAPI = gameObject.GetComponent<AppleShopAPI>();
	}
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch( m_nNetType )
		{
			case NetComment.GAME_USER_CHECK_IN:
			{
				// Outside the Game1 scene a check-in reply is dropped, because the type is cleared
				// after the switch either way.
				if( GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1 )
				{
					m_clsSignInPanle.OnSignInSuccess( m_nResult, m_nAwardGoldCoin );
				}
				break;	
			}
			case NetComment.GAME_QUERY_LAST_WEEK_TOP_RANK_LIST: 
			{
				m_challengePanel.OnRcvAckQueryLastWeekTop20RankList( m_tagAckQueryLastWeekTopRankList );					
				break;
			}
			case NetComment.GAME_QUERY_THIS_WEEK_RANK_LIST:
			{
				m_challengePanel.OnRcvAckQueryThisWeekRankList( m_tagAckQueryThisWeekRankList );
				break;	
			}	
			// Both challenge result types are cleared here without any action.
			case NetComment.GAME_ACCEPT_CHALLENGE_RESULT:
			{
				break;	
			}	
			case NetComment.GAME_CHALLENGE_RESULT:
			{			
				break;	
			}	
			case NetComment.GAME_ACCEPT_CHALLENGE:
			{
				m_challengePanel.OnRcvAckAcceptChallenge( m_tagAckAcceptChallenge );
				break;	
			}	
			case NetComment.GAME_CHALLENGE:
			{	
				m_challengePanel.OnRcvAckChallenge( m_tagAckChallenge );
				break;	
			}	
			case NetComment.GAME_QUERY_USER_LAST_WEEK_RANK:
			{
				m_challengePanel.OnRcvTagAckQueryUserLastWeekRank( m_tagAckQueryUserLastWeekRank );
				break;	
			}	
			case NetComment.GAME_QUERY_USER_THIS_WEEK_RANK:
			{
				m_challengePanel.OnRcvAckQueryUserThisWeekRank( m_tagAckQueryUserThisWeekRank );
				
				break;	
			}		
			case NetComment.GAME_USER_LOGIN: // 登陆
			{
				// Both panels get the login result: the challenge panel reads it from the stored
				// payload, and the sign-in panel from m_nResult, which holds the same value.
				m_challengePanel.OnRecvUserLogin( m_tagAckUserLogin.nResult );
				m_clsSignInPanle.OnRcvGameUserLogin( m_nResult );
				break;	
			}
			case NetComment.GAME_ACCEPT_RECHARGE_RESULT:
			{				
				// Pairs the result with the error code from the same recharge reply.
				m_clsAppleShopAPI.OnBillServerRecodeResult( m_nResult, m_nErroCode );

				break;	
			}				
		}
		
		// clear net type
		m_nNetType = NO_MESSAGE;
		
		// Client state is checked separately from replies, so a disconnect and a reply can both be
		// handled in one frame.
		switch( m_nClientType )
		{
			// A timeout is cleared without notifying any panel.
			case NetReciverBase.CLIENT_NET_STATE.TIME_OUT:
			{
				break;	
			}
			case NetReciverBase.CLIENT_NET_STATE.DISCONNECT:
			{
				// 签到
				m_clsSignInPanle.OnRcvDisConnect();
				m_challengePanel.OnRcvDisConnect();
				break;	
			}
		}		
		// clear net type
		m_nClientType = NetReciverBase.CLIENT_NET_STATE.NO_MESSAGE;
	}
	
	/// <summary>
	/// 接收网关返回签到请求
	/// </summary>
	/// <param name="nNetData">
	/// A <see cref="tagAckUserCheckIn"/>
	/// </param>
	public override void RCV_GAME_USER_CHECK_IN(tagAckUserCheckIn nNetData)
	{
		// The base handler runs first, then the fields are overwritten.
		base.RCV_GAME_USER_CHECK_IN(nNetData);
		
		m_nResult = nNetData.nResult;
		m_nAwardGoldCoin = nNetData.nAwardGoldCoin;
	}
	
	/// <summary>
	/// 接收 返回此周排行榜 
	/// </summary>
	public override void RCV_GAME_QUERY_THIS_WEEK_RANK_LIST(tagAckQueryThisWeekRankList nNetData)
	{
		base.RCV_GAME_QUERY_THIS_WEEK_RANK_LIST( nNetData );
		
		m_tagAckQueryThisWeekRankList = nNetData;
	}
	
	/// <summary>
	/// 接收 返回上周前20名
	/// </summary>
	public override void RCV_GAME_QUERY_LAST_WEEK_TOP_RANK_LIST(tagAckQueryLastWeekTopRankList nNetData )
	{
		base.RCV_GAME_QUERY_LAST_WEEK_TOP_RANK_LIST( nNetData );
		
		m_tagAckQueryLastWeekTopRankList = nNetData;	
	}
	
	/// <summary>
	/// 接收 返回接受挑战
	/// </summary>
	public override void RCV_GAME_ACCEPT_CHALLENGE(tagAckAcceptChallenge nNetData)
	{
		base.RCV_GAME_ACCEPT_CHALLENGE( nNetData );
			
		m_tagAckAcceptChallenge = nNetData;
	}
	
	/// <summary>
	/// 接收 返回挑战请求
	/// </summary>
	public override void RCV_GAME_CHALLENGE(tagAckChallenge nNetData)
	{
		base.RCV_GAME_CHALLENGE( nNetData );
		
		m_tagAckChallenge = nNetData;
	}
	
	/// <summary>
	/// 接收 返回获取指定玩家上周排名信息
	/// </summary>
	public override void RCV_GAME_QUERY_USER_LAST_WEEK_RANK(tagAckQueryUserLastWeekRank nNetData)
	{
		base.RCV_GAME_QUERY_USER_LAST_WEEK_RANK(nNetData);
		
		m_tagAckQueryUserLastWeekRank = nNetData;
	}
	
	/// <summary>
	/// 接收 返回获取指定玩家本周排名信息
	/// </summary>
	public override void RCV_GAME_QUERY_USER_THIS_WEEK_RANK(tagAckQueryUserThisWeekRank nNetData)
	{
		base.RCV_GAME_QUERY_USER_THIS_WEEK_RANK( nNetData );
		
		m_tagAckQueryUserThisWeekRank = nNetData;	
	}

	/// <summary>
	/// 接收 玩家登陆
	/// </summary>
	public override void RCV_GAME_USER_LOGIN(tagAckUserLogin nNetData)
	{
		base.RCV_GAME_USER_LOGIN(nNetData);
		
		// The whole login reply is stored as well as its result, so Update can read it from
		// either.
		m_tagAckUserLogin = nNetData;
		
		m_nResult = nNetData.nResult;
	}

	/// <summary>
	/// Adds nothing to the base handler.
	/// </summary>
	public override void ON_UI_DISCONNECT ()
	{
		base.ON_UI_DISCONNECT ();
	}
	
	public override void ON_UI_CONNET_TEST_TIME_OUT ()
	{
		base.ON_UI_CONNET_TEST_TIME_OUT ();
	}
	
	/// <summary>
	/// Overwrites the shared m_nResult, so a recharge reply arriving before Update replaces a
	/// pending check-in or login result.
	/// </summary>
	public override void RCV_GAME_ACCEPT_RECHARGE_RESULT(tagAckRechargeResult nNetData)
	{
		base.RCV_GAME_ACCEPT_RECHARGE_RESULT(nNetData);
		m_nResult = nNetData.nResult;
		m_nErroCode = nNetData.nCode;
	}

}
