/*
 * Panel for last week's top ranking rewards. The close and confirm buttons both run closePanel,
 * which tells ChallengePanel the list was closed and then hides this panel. Language setup
 * refreshes the title, the title background and the confirm button.
 */
using UnityEngine;

public class RewardRankingPanel : BaseMenu {
	
	private RewardRankItemListManager m_rewardRankItemListManager;
	private ChallengePanel m_clsChallengePanel;
	
	private UISprite m_clsTitle;
	private UISprite m_clsTitleBG;
	private UIImageButton m_clsSureButton;

	void Awake ()
	{
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RewardRankingPanel/";
		UIEventListener.Get(GameObject.Find(m_strBasePath + "CloseButton")).onClick = closePanel;
		UIEventListener.Get(GameObject.Find(m_strBasePath + "SureButton")).onClick = closePanel;
		
		m_clsChallengePanel = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel").GetComponent<ChallengePanel>();
		
		m_clsTitle = GameObject.Find(m_strBasePath + "Title").GetComponent<UISprite>();
		m_clsTitleBG = GameObject.Find(m_strBasePath + "TitleBG").GetComponent<UISprite>();
		m_clsSureButton = GameObject.Find(m_strBasePath + "SureButton").GetComponent<UIImageButton>();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void closePanel(GameObject obj)
	{
		// ChallengePanel is notified before Show(false), so its handler runs while this panel is
		// still shown.
		m_clsChallengePanel.OnLastWeekTop20RankListClosed();
		Show(false);
	}
	
	public override void OnInitLanguageUIData()
	{
		base.OnInitLanguageUIData();
		Lgg.setSprite(m_clsTitle);
		Lgg.setSprite(m_clsTitleBG);
		Lgg.setImageButton(m_clsSureButton);
	}
}
