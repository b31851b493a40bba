/*
 * Shows one row of last week's top ranking list. The list manager writes the public fields and
 * sets m_bIsUpdate. The next Update copies them into the labels once and clears the flag. Rows
 * with m_nIndex above 2 show a rank number label, and rows 0 to 2 show a crown object instead.
 */
using UnityEngine;

public class RewardRankItemEvent : BaseMenu {
	[HideInInspector]public int m_nIndex = 0;
	[HideInInspector]public string m_strRivalNickName = string.Empty;
	[HideInInspector]public int m_nRivalKillNPCNum = 0;
    [HideInInspector]public int m_nRank = 0;
	[HideInInspector]public bool m_bIsUpdate = false;
	[HideInInspector]public int m_nReward = -1;
	
	private UILabel KillNPCNum = null;
	private UILabel NickName = null;
	private UILabel Reward = null;
	private UILabel RankingNumber = null;
	private GameObject ImperialCrown = null;
	
	void Awake()
	{
		// The path is built from m_nIndex as it stands when Awake runs, so the index must be set
		// by then; for example, 4 gives .../UIGrid/Item4.
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RewardRankingPanel/OtherRankingInfoPanel/UIGrid/Item"+m_nIndex;
		KillNPCNum = GameObject.Find(m_strBasePath+"/KillNPCNum").GetComponent<UILabel>();
		NickName = GameObject.Find(m_strBasePath+"/NickName").GetComponent<UILabel>();
		Reward = GameObject.Find(m_strBasePath+"/Reward").GetComponent<UILabel>();
		if(m_nIndex > 2){
			RankingNumber = GameObject.Find(m_strBasePath+"/RankingNumber").GetComponent<UILabel>();
		}else{
			ImperialCrown = GameObject.Find(m_strBasePath+"/ImperialCrown");
			if(ImperialCrown == null){
				Debug.Log("皇冠为空！");
			}	
		}
	}
	
	void Start ()
	{
		KillNPCNum.text = string.Empty;
		NickName.text = string.Empty;
		Reward.text = string.Empty;
		if(m_nIndex > 2){
			RankingNumber.text = string.Empty;
		}else{
			NGUITools.SetActive(ImperialCrown, false);
		}
	}
	
	void Update ()
	{	
		if(m_bIsUpdate){
			KillNPCNum.text = m_nRivalKillNPCNum.ToString();
			NickName.text = m_strRivalNickName;
			Reward.text = m_nReward.ToString();
			if(m_nIndex > 2){
				RankingNumber.text = m_nRank.ToString();
			}else{
				NGUITools.SetActive(ImperialCrown, true);
			}
			m_bIsUpdate = false;
		}
	}
}
