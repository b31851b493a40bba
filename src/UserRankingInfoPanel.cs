/*
 * Shows the player's weekly ranking entry. Awake finds the three labels and blanks them.
 * SetUserInfo then fills the kill count and rank from the reply it is given.
 */
using UnityEngine;

public class UserRankingInfoPanel : BaseMenu {
    bool m_isSendLoginMsg;
    bool isGetUserInfor;
    ShowMessageText m_clsMessage;
    UILabel KillNPCNumLable;
	UILabel NickNameLable;
	UILabel UserRankLable;

	void Awake () 
	{
        m_clsMessage = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RankingPanel/UserRankingInfoPanel/";
		KillNPCNumLable = GameObject.Find (m_strBasePath+"KillNPCNumLable").GetComponent<UILabel>();
		NickNameLable = GameObject.Find (m_strBasePath + "NickNameLable").GetComponent<UILabel>();
		UserRankLable = GameObject.Find (m_strBasePath + "UserRankLable").GetComponent<UILabel>();

		KillNPCNumLable.text = string.Empty;
		NickNameLable.text = string.Empty;
		UserRankLable.text = string.Empty;
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void SetUserInfo(tagAckQueryUserThisWeekRank myRank)
	{
		KillNPCNumLable.text = myRank.nKillMonsters.ToString ();
		// The nickname comes from the local login data, not from the rank reply.
		NickNameLable.text = PlayerData.m_tagLoginUserData.m_strNickName;
		UserRankLable.text = myRank.nRank.ToString ();
	}

}
