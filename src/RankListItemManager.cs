/*
 * Fills the weekly ranking rows from a server list and controls the challenge button on the user's
 * ranking panel. Awake collects the RankListItemEvent rows and finds the button. Update hides the
 * button every frame until updateData has run. updateData copies each row's data, flags the row
 * for redraw and shows the button.
 */
using UnityEngine;

public class RankListItemManager : BaseMenu {

	private RankListItemEvent[] m_lstItemEventList = null;
	
	private GameObject ChallengeButton = null;

	private bool m_isStart = true;

	// Use this for initialization
	void Awake ()
	{
		string _strPath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RankingPanel/UserRankingInfoPanel/";
		ChallengeButton = GameObject.Find(_strPath + "ChallengeButton");
		m_lstItemEventList = gameObject.GetComponentsInChildren<RankListItemEvent>();
	}
	
	void Start ()
	{
	}
	
	public void updateData(tagAckQueryThisWeekRankList list)
	{
		for(int i = 0; i < m_lstItemEventList.Length; i++)
		{
			// Each row carries its own m_nIndex, so the list slot it shows comes from the row, not
			// from its place in the array.
			int _nIndex = m_lstItemEventList[i].m_nIndex;
			// The logged-in user's own row uses the local nickname instead of converting the
			// network character array.
			if(PlayerData.m_tagLoginUserData.m_nUserId == list.RankList[_nIndex].nUserID)
			{
				m_lstItemEventList[i].m_strRivalNickName = PlayerData.m_tagLoginUserData.m_strNickName;
			}
			else
			{
				m_lstItemEventList[i].m_strRivalNickName = NetComment.NetCharToString(list.RankList[_nIndex].szNickName);
			}
			m_lstItemEventList[i].llChallengeID = list.RankList[_nIndex].llChallengeID;
			m_lstItemEventList[i].m_nRivalUserID = list.RankList[_nIndex].nUserID;
			m_lstItemEventList[i].m_nRank = list.RankList[_nIndex].nRank;
			m_lstItemEventList[i].m_nChallengeState = list.RankList[_nIndex].nChallengeState;
			m_lstItemEventList[i].m_nRivalKillNPCNum = list.RankList[_nIndex].nKillMonsters;
			m_lstItemEventList[i].m_bIsUpdate = true;
		}
		// Clearing the flag stops Update from hiding the button again, so it stays visible once
		// data has arrived.
		m_isStart = false;
		NGUITools.SetActive(ChallengeButton, true);
	}
	// Update is called once per frame
	void Update ()
	{	
		if(m_isStart == true)
		{
			NGUITools.SetActive(ChallengeButton, false);
		}
	}
}
