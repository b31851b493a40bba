/*
 * Builds the main game HUD: in Awake it looks up scene objects by fixed hierarchy paths, binds
 * NGUI click handlers to the shoot and menu buttons, and caches the six pop-up panels. Every menu
 * button goes through ShowChildMenu, which first hides all six panels and then shows at most the
 * requested one, so no two panels are open together. The shoot handler either opens the recharge
 * board when coins are short or fires through OpenFire. The Set methods push coin, level and
 * progress values into HUD widgets assigned in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameUI : MonoBehaviour {

	/// <summary>
	/// Each value except Normal selects one cached panel in ShowChildMenu; Normal selects none, so
	/// it only closes everything.
	/// </summary>
	public enum PanleMenuType
	{
		Normal = 0,
		Present,
		Intersify,
		Achievement,
		Shop,
		Mission,
		SignIn,
		RankingList,
	};

	public UIScore m_clsMyScore;
	public UIScore m_clsMyLevel;
	public UISlider m_clsLevelPercent;
	public OpenFire m_clsOpenFire;
	private BaseMenu m_PresentMenu;
	private BaseMenu m_IntensifygMenu;
	private BaseMenu m_ShopMenu;
	private BaseMenu m_AchievementPanle;
	private BaseMenu m_SignInPanle;
	private BaseMenu m_clsRankingListPanle;
	private PanleMenuType m_ePanleMenuType;

	/// <summary>
	/// Menu buttons collected in Awake and handed to Lgg.setImageButton once by InitLanguageUIData.
	/// </summary>
	private List<UIImageButton> m_lstUIImageButton = new List<UIImageButton>();
	
	private bool m_bInitData = false;	
	private ConversionBoard m_clsConversionBoard;
	private ShopRecharegeBoard m_clsShopRecharegeBoard;

	void Awake()
	{
		// The old and new layout shoot buttons are both bound to OnFireCoin, so either hierarchy
		// works.
		GameObject button = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ShootButton");
		UIEventListener.Get(button).onClick = OnFireCoin;

		//New UILayOut
		button = GameObject.Find("UIPanel/ShootButton");
		UIEventListener.Get(button).onClick = OnFireCoin;

		button = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/MenuPanel/Present_Button");
		UIEventListener.Get(button).onClick = OnPresentButtonDown;

		m_PresentMenu = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/PresentPanel").GetComponent<BaseMenu>();

		// At this point button still holds Present_Button, not the panel found on the line above.
		m_lstUIImageButton.Add(button.GetComponent<UIImageButton>());

		button = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/MenuPanel/Intensify_Button");
		UIEventListener.Get(button).onClick = OnIntensifyButtonDown;

		m_IntensifygMenu = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/IntensifyPanel").GetComponent<BaseMenu>();
		m_lstUIImageButton.Add(button.GetComponent<UIImageButton>());

		button = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/MenuPanel/Shop_Button");
		UIEventListener.Get(button).onClick = OnShopButtonDown;

		m_lstUIImageButton.Add(button.GetComponent<UIImageButton>());

		// PlusButton opens the same shop panel but, unlike Shop_Button, is not added to
		// m_lstUIImageButton.
		button = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/PlusButton");
		UIEventListener.Get(button).onClick = OnShopButtonDown;

		m_ShopMenu = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ShoptPanel").GetComponent<BaseMenu>();

		button = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/MenuPanel/Achievement_Button");
		UIEventListener.Get(button).onClick = OnAchivementButtonDown;

		m_AchievementPanle = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/AchievementPanel").GetComponent<BaseMenu>();
		m_lstUIImageButton.Add(button.GetComponent<UIImageButton>());

		button = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/MenuPanel/Singin_Button");
		UIEventListener.Get(button).onClick = OnSignInButtonDown;

		m_SignInPanle = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/Sign_In_Board").GetComponent<BaseMenu>();
		m_lstUIImageButton.Add(button.GetComponent<UIImageButton>());
		
		button = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/MenuPanel/Rankings_Button");
		UIEventListener.Get(button).onClick = OnRankingListButtonDown;

		// The ChallengePanel component is stored as a BaseMenu and toggled by the RankingList
		// entry.
		m_clsRankingListPanle = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel").GetComponent<ChallengePanel>();
		m_lstUIImageButton.Add(button.GetComponent<UIImageButton>());

		m_clsConversionBoard = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ConversionBoard").GetComponent<ConversionBoard>();
		m_clsShopRecharegeBoard = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/RechargeBoard").GetComponent<ShopRecharegeBoard>();

		InitLanguageUIData();
	}

	private void InitLanguageUIData()
	{
		// The flag makes a second call a no-op, so the buttons are passed to Lgg only once.
		if (!m_bInitData)
		{
			m_bInitData = true;
			foreach(UIImageButton btn in m_lstUIImageButton)
			{
				Lgg.setImageButton(btn);
			}
		}
	}
	// Use this for initialization
	void Start () 
	{
		// Hides all six panels at scene start.
		ShowChildMenu(PanleMenuType.Normal, false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnFireCoin(GameObject button)
	{
		// A shot needs at least GlobalClass.m_nBasePower coins; below that the player is sent to
		// recharge instead of firing.
		if (PlayerData.g_tagPlayerData.m_nMyCoins < GlobalClass.m_nBasePower)
		{
			// Skips opening the recharge board if it or the conversion board is already on screen.
			if (!m_clsConversionBoard.IsShow()
				&& !m_clsShopRecharegeBoard.IsShow())
			{
				m_clsShopRecharegeBoard.Show(true);
			}
		}
		else
		{
			//Guide
			if (GlobalClass.GetCurScence() != GlobalClass.ScenceName.UserGuide)
			{
				// Outside the user guide scene each shot passes -1 to UpdateTotalScore; in the
				// guide the shot still fires without that call.
				GlobalClass.UpdateTotalScore(-1,true);
			}

			m_clsOpenFire.Fire();
		}
	}

	void OnPresentButtonDown(GameObject button)
	{
		// The argument is evaluated before ShowChildMenu hides everything, so clicking while this
		// panel is open passes false and leaves it closed, while clicking when it is closed opens
		// it.
		ShowChildMenu(PanleMenuType.Present, !m_PresentMenu.IsShow());
	}

	void OnIntensifyButtonDown(GameObject button)
	{
		ShowChildMenu(PanleMenuType.Intersify, !m_IntensifygMenu.IsShow());
	}

	void OnShopButtonDown(GameObject button)
	{
		ShowChildMenu(PanleMenuType.Shop, !m_ShopMenu.IsShow());
	}

	void OnAchivementButtonDown(GameObject button)
	{
		ShowChildMenu(PanleMenuType.Achievement, !m_AchievementPanle.IsShow());
	}

	void OnSignInButtonDown(GameObject button)
	{
		ShowChildMenu(PanleMenuType.SignIn, !m_SignInPanle.IsShow());
	}

	void OnRankingListButtonDown(GameObject button)
	{
		ShowChildMenu(PanleMenuType.RankingList, !m_clsRankingListPanle.IsShow());
	}

	//IF SUCCESS RETURN TRUE, OTHER RETURN FALSE
	public bool SetPlayerCoins(int nNumber)
	{
		// Unity's bool conversion of the component is false when it is unassigned or destroyed,
		// giving the false return.
		if (m_clsMyScore)
		{
			m_clsMyScore.SetScoreText(nNumber);
			return true;
		}
		return false;
	}

	public bool SetPlayerLevel(int nLevel)
	{
		if (m_clsMyLevel)
		{
			m_clsMyLevel.SetScoreText(nLevel);
			return true;
		}
		return false;
	}

	public bool SetLevelPercent(float nPercent)
	{
		if (m_clsLevelPercent)
		{
			m_clsLevelPercent.sliderValue = nPercent;
			return true;
		}
		return false;
	}

	private void ShowAllMenu(bool bShow)
	{
		m_PresentMenu.Show(bShow);
		m_IntensifygMenu.Show(bShow);
		m_ShopMenu.Show(bShow);
		m_AchievementPanle.Show(bShow);
		m_SignInPanle.Show(bShow);
		m_clsRankingListPanle.Show(bShow);
	}

	public void ShowChildMenu(PanleMenuType eType, bool bShow)
	{
		// Hiding all panels first is what keeps at most one open; passing bShow false closes every
		// panel.
		ShowAllMenu(false);
		switch(eType)
		{
		case PanleMenuType.Normal:
			{

			}break;
		case PanleMenuType.Present:
			{
				m_PresentMenu.Show(bShow);
			}break;
		case PanleMenuType.Intersify:
			{
				m_IntensifygMenu.Show(bShow);
			}break;
		case PanleMenuType.Shop:
			{
				m_ShopMenu.Show(bShow);
			}break;
		case PanleMenuType.Achievement:
			{
				m_AchievementPanle.Show(bShow);
			}break;
		case PanleMenuType.SignIn:
			{
				m_SignInPanle.Show(bShow);
			}break;
		case PanleMenuType.RankingList:
			{
				m_clsRankingListPanle.Show(bShow);
			}break;
		}
	}
}
