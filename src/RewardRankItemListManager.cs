/*
 * Fills last week's top ranking rows and the user's own summary line on the reward ranking panel.
 * Start collects the RewardRankItemEvent rows and blanks the four summary labels. updateData
 * copies each row's rank, reward, kills and name from the server list and flags the row for
 * redraw. setUserInfo writes the summary straight from strings.
 */
using UnityEngine;

public class RewardRankItemListManager : BaseMenu {

	private RewardRankItemEvent[] m_lstItemEventList = null;
	
	private UILabel KillNPCNumLable = null;
	private UILabel NickNameLable = null;
	private UILabel RewardLable = null;
	private UILabel UserRankLable = null;
	
	void Start ()
	{
		// updateData and setUserInfo need Start to have run, because the rows and labels are
		// looked up only here.
		m_lstItemEventList = gameObject.GetComponentsInChildren<RewardRankItemEvent>();
		string _strPath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RewardRankingPanel/UserRankingInfoPanel/";
		KillNPCNumLable = GameObject.Find(_strPath + "KillNPCNumLable").GetComponent<UILabel>();
		NickNameLable = GameObject.Find(_strPath + "NickNameLable").GetComponent<UILabel>();
		RewardLable = GameObject.Find(_strPath + "RewardLable").GetComponent<UILabel>();
		UserRankLable = GameObject.Find(_strPath + "UserRankLable").GetComponent<UILabel>();
		KillNPCNumLable.text = string.Empty;
		NickNameLable.text = string.Empty;
		RewardLable.text = string.Empty;
		UserRankLable.text = string.Empty;
		
	}
	void Update ()
	{
		
	}
	
	public void setUserInfo(string myRank, string myReward, string myKillNPCNum)
	{
		NickNameLable.text = PlayerData.m_tagLoginUserData.m_strNickName;
		KillNPCNumLable.text = myKillNPCNum;
		RewardLable.text = myReward;
		UserRankLable.text = myRank;
	}
	
	public void updateData(tagAckQueryLastWeekTopRankList list)
	{
		for(int i = 0; i < m_lstItemEventList.Length; i++)
		{
			int _nIndex = m_lstItemEventList[i].m_nIndex;
			m_lstItemEventList[i].m_nRank = list.RankList[_nIndex].nRank;
			m_lstItemEventList[i].m_nReward = list.RankList[_nIndex].nAwardGoldCoin;
			// When a row is the logged-in user, the summary labels are also filled from that row,
			// so the summary follows the user's place in the list.
			if(list.RankList[_nIndex].nUserID == PlayerData.m_tagLoginUserData.m_nUserId)
			{
				m_lstItemEventList[i].m_strRivalNickName = PlayerData.m_tagLoginUserData.m_strNickName;
				NickNameLable.text = PlayerData.m_tagLoginUserData.m_strNickName;
				RewardLable.text = list.RankList[_nIndex].nAwardGoldCoin.ToString();
				UserRankLable.text = list.RankList[_nIndex].nRank.ToString();
				KillNPCNumLable.text = list.RankList[_nIndex].nKillMonsters.ToString();
			}
			else
			{
				m_lstItemEventList[i].m_strRivalNickName = NetComment.NetCharToString(list.RankList[_nIndex].szNickName);
			}
			// Kill count and the redraw flag are set for every row; the row's Update then copies
			// the values to its labels.
			m_lstItemEventList[i].m_nRivalKillNPCNum = list.RankList[_nIndex].nKillMonsters;
			m_lstItemEventList[i].m_bIsUpdate = true;
		}
	}
}
