/*
 * Drives the weekly ranking panel. Awake finds its widgets by fixed scene paths and caches the row
 * grid. It also sends challenge and close clicks to the shared ChallengePanel. Showing the panel
 * also shows that grid's RankingMenuManager, which shows each row. Language setup refreshes the
 * logo, the title background and the challenge button through Lgg.
 */
using UnityEngine;

/// <summary>
/// 排行榜面板.
/// </summary>
public class Ranking : BaseMenu {
	private ShowMessageText m_clsMessage = null;
	
	[HideInInspector]
	public static tagAckQueryThisWeekRankList m_list;
	private UserRankingInfoPanel m_userRankingInfoPanel = null;
	private ChallengePanel m_clsChallengePanel = null;
	private bool m_isSendLoginMsg = false;
	
	private UISprite m_clsLogo;
	private UISprite m_clsTitleBG;
	private UIImageButton m_clsChallengeButton;
	
	private RankingMenuManager m_clsRankingMenuManager = null;

	void Awake ()
	{
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RankingPanel/";
		m_userRankingInfoPanel = GameObject.Find(m_strBasePath+"UserRankingInfoPanel").GetComponent<UserRankingInfoPanel>();
		
		GameObject _objButton = GameObject.Find(m_strBasePath+"UserRankingInfoPanel/ChallengeButton");
		// Challenge clicks go to ChallengePanel.OnEnterMyChallenge; this panel holds no challenge
		// logic of its own.
		UIEventListener.Get(_objButton).onClick = EnterMyChallenge;
		m_clsChallengeButton = _objButton.GetComponent<UIImageButton>();
		
		UIEventListener.Get(GameObject.Find(m_strBasePath+"CloseButton")).
			onClick = ExitChallengePanle;
		
		m_clsMessage 
			= GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();
		
		m_clsChallengePanel 
			= GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel").GetComponent<ChallengePanel>();
		
		m_clsLogo = GameObject.Find(m_strBasePath+"RankingLogoSprite ").GetComponent<UISprite>();
		m_clsTitleBG = GameObject.Find(m_strBasePath+"UserRankingInfoPanel/Backgruond").GetComponent<UISprite>();
		
		m_clsRankingMenuManager = GameObject.Find(m_strBasePath+"OtherRankingInfoPanel/UIGrid").GetComponent<RankingMenuManager>();
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void ExitChallengePanle(GameObject obj)
	{
		m_clsChallengePanel.OnExitChallengePanle();
	}
	
	void EnterMyChallenge(GameObject obj)
	{
		m_clsChallengePanel.OnEnterMyChallenge();
	}
	
	/// <summary>
	/// base.OnShow runs first, then the grid is shown, so the rows appear together with the panel.
	/// </summary>
	protected override void OnShow()
	{
		base.OnShow();
		m_clsRankingMenuManager.Show(true);
	}
	
	public override void OnInitLanguageUIData()
	{
		base.OnInitLanguageUIData();
		Lgg.setSprite(m_clsLogo);
		Lgg.setSprite(m_clsTitleBG);
		Lgg.setImageButton(m_clsChallengeButton);
	}
}
