/*
 * Click handler that asks for the user's last week rank result and routes the reply. A click logs
 * in first if needed, and otherwise sends the query. Update sends the query once after login.
 * setTagAckQueryUserLastWeekRank shows the reward panel, the ranking panel or a message, depending
 * on the result code.
 */
using UnityEngine;

public class ShowRank : MonoBehaviour {

	private Ranking m_ranking;
	private RewardRankingPanel m_rewardRankingPanel;
	private ShowMessageText m_clsMessage = null;
	
	private bool m_isSendGetListMsg = false;
	// Use this for initialization
	void Awake ()
	{
		m_clsMessage 
			= GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();
		m_ranking = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RankingPanel").GetComponent<Ranking>();
		m_rewardRankingPanel = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RewardRankingPanel").GetComponent<RewardRankingPanel>();
		UIEventListener.Get(gameObject).onClick = showRank;
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
		// 自动登录后，排行榜才请求数据
		if(TCPClient.GetNetState() == TCPClient.NET_STATE.CONNECT_TIME_OUT)
		{
			Debug.Log("登录超时");
		}
		
		// m_isSendGetListMsg allows one send from here per object. showRank also sets it, so a
		// click after login does not cause a second send here.
		if(!m_isSendGetListMsg && TCPClient.GetNetState() == TCPClient.NET_STATE.GameLogined)
		{
			TCPClient.SEND_QUERY_USER_LAST_WEEK_RANK(PlayerData.m_tagLoginUserData.m_nUserId);
			m_isSendGetListMsg = true;
		}
	}
	
	public void setTagAckQueryUserLastWeekRank(tagAckQueryUserLastWeekRank list)
	{
		switch(list.nResult)
		{
		// Result 1 shows the reward panel and credits the award. Results 2 and -3 open the weekly
		// ranking instead.
		case 1:
			m_clsMessage.ShowMessage("成功领取金币：" + list.rank.nAwardGoldCoin);
			m_rewardRankingPanel.Show(true);
			GlobalClass.UpdateTotalScore(list.rank.nAwardGoldCoin, false);
			break;
		case 2:
			m_ranking.Show(true);
			Debug.Log("已经领取金币！");
			break;
		case -1:
			m_clsMessage.ShowMessage("未知错误。");
			break;
		case -2:
			m_clsMessage.ShowMessage("网络连接已断开。");
			break;
		case -3:
			m_clsMessage.ShowMessage("当前没有您的排行榜信息.");
			m_ranking.Show(true);
			break;
		}
	}
	
	public void showRank( GameObject obj )
	{
		Debug.LogError("进入 showRank");
		if(TCPClient.GetNetState() != TCPClient.NET_STATE.GameLogined)
		{
			TCPClient.NET_AUTO_LOGIN();
		}
		else
		{
			TCPClient.SEND_QUERY_USER_LAST_WEEK_RANK(PlayerData.m_tagLoginUserData.m_nUserId);
			m_isSendGetListMsg = true;
		}
	}
}
