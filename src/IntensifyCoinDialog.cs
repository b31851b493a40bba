/*
 * Specialises the intensify purchase dialog for coin skins. Its button has three states chosen in
 * OnIsBuyEnableEvent from GlobalStatistics.IsCoinCanBeUsed and the coin balance: Buy, Use or Hide.
 * In Buy, a click opens the shared yes/no dialog and the base Update calls Buy on Yes, which
 * deducts the price, marks the coin used and switches to Use. In Use, a click sets the active coin
 * type on GlobalStatistics and OpenFire straight away. m_nID offsets the language ids for title,
 * info and dialog text.
 */
using UnityEngine;

public class IntensifyCoinDialog : IntensifyDialog {

	private enum ButtonState
	{
		Buy = 0,
		Use,
		Hide,
	};

	//Same as IntensifyDialog.m_nID
	public GlobalStatistics.CoinItemType m_eCoinItemType;
	/// <summary>
	/// Shown and hidden together with BuyButton in SetButtonState, but in the Buy state
	/// OnIsBuyEnableEvent shows it only when the player cannot afford the price.
	/// </summary>
	public GameObject m_ButtonGay;
	private OpenFire m_clsOpenFire;
	private UIImageButton m_clsUIImageButton;
	private UISprite m_ButtonSprite;

	private ButtonState m_eButtonState;

	/// <summary>
	/// The base Awake calls this before its own IsBuyEnable, so these caches exist when
	/// SetButtonState first runs.
	/// </summary>
	protected override bool Init()
	{
		m_clsOpenFire = GameObject.Find("CollisionModles/AIPitchingMachineRoot/AIPitchingMachine/FirePoint").GetComponent<OpenFire>();
		m_clsUIImageButton = BuyButton.GetComponent<UIImageButton>();
		m_ButtonSprite = m_clsUIImageButton.GetComponentInChildren<UISprite>();
		return true;
	}

	/// <summary>
	/// Sets normal, hover and pressed sprites plus the child sprite, so the new look shows before
	/// any hover or press; Hide leaves sprite names unchanged.
	/// </summary>
	private void SetButtonState(ButtonState eButtonState)
	{
		m_eButtonState = eButtonState;
		switch(m_eButtonState)
		{
		case ButtonState.Buy:
			{
				m_clsUIImageButton.normalSprite = "UI_Duihuan_normal";
				m_clsUIImageButton.hoverSprite = "UI_Duihuan_normal";
				m_clsUIImageButton.pressedSprite = "UI_Duihuan_press";
				m_ButtonSprite.spriteName = "UI_Duihuan_normal";
				NGUITools.SetActive(BuyButton, true);
				NGUITools.SetActive(m_ButtonGay, true);
			}break;
		case ButtonState.Use:
			{
				m_clsUIImageButton.normalSprite = "UI_Xuanze_normal";
				m_clsUIImageButton.hoverSprite = "UI_Xuanze_normal";
				m_clsUIImageButton.pressedSprite = "UI_Xuanze_press";
				m_ButtonSprite.spriteName = "UI_Xuanze_normal";
				NGUITools.SetActive(BuyButton, true);
				NGUITools.SetActive(m_ButtonGay, true);
			}break;
		case ButtonState.Hide:
			{
				NGUITools.SetActive(BuyButton, false);
				NGUITools.SetActive(m_ButtonGay, false);
			}break;
		}
		// Runs after the sprite names change in every state, including Hide.
		Lgg.setImageButton(m_clsUIImageButton);
	}

	/// <summary>
	/// Unlike the base OnBuy there is no shortcut for a price of zero, and a click in the Hide
	/// state does nothing.
	/// </summary>
	protected override void OnBuy(GameObject button)
	{
		Debug.Log("OnBuy");

		switch(m_eButtonState)
		{
		case ButtonState.Buy:
			{

				if (m_clsYesOrNoDialog)
				{
					m_bWaitingOrder = true;
					m_clsYesOrNoDialog.Show(m_bWaitingOrder);
					m_clsYesOrNoDialog.SetDialogText(m_nBuyPrice + m_strDlgText);
				}
				else
				{
					Debug.LogError("m_clsYesOrNoDialog doesn't exit!");
				}
			}break;
		case ButtonState.Use:
			{
				// Selecting an owned coin needs no confirmation and no coin cost.
				GlobalStatistics.m_eActiveCoinItemType = m_eCoinItemType;
				m_clsOpenFire.SetActiveBullet((int)GlobalStatistics.m_eActiveCoinItemType);
				ShowMessage();
				m_clsRootMenuPanle.Show(true);
			}break;
		}
	}

	/// <summary>
	/// Reached from the base Update when the yes/no dialog answers Yes. Unlike the base Buy it does
	/// not check IsBuyEnable before charging.
	/// </summary>
	protected override void Buy()
	{
		Debug.Log("Buy");
		switch(m_eButtonState)
		{
		case ButtonState.Buy:
			{
				GlobalClass.UpdateTotalScore(-m_nBuyPrice);
				GlobalStatistics.SetCoinUsed(m_eCoinItemType, true);
				// ShowMessage reads m_eButtonState, so it must run before SetButtonState(Use) to
				// show the buy text rather than the use text.
				ShowMessage();
				SetButtonState(ButtonState.Use);
			}break;
		case ButtonState.Use:
			{
				ShowMessage();
			}break;
		}

		m_clsRootMenuPanle.Show(true);
		GlobalStatistics.m_eActiveCoinItemType = m_eCoinItemType;
		m_clsOpenFire.SetActiveBullet((int)GlobalStatistics.m_eActiveCoinItemType);

		// Saves once, after the coin flag and active type have both changed.
		GlobalClass.SaveAllFiles();
	}


	/// <summary>
	/// Unlike the base version it does not set BuyButton active here; OnIsBuyEnableEvent has
	/// already decided its visibility.
	/// </summary>
	public override bool IsBuyEnable()
	{
		bool bLock = OnIsLockEvent();
		bool bEnable = OnIsBuyEnableEvent(bLock);

		if (bLock)
		{
			bEnable = false;
		}
		else
		{
		}
		if (m_uiLockIcon)
		{
			NGUITools.SetActive(m_uiLockIcon.gameObject, bLock);
		}
		else
		{
			Debug.Log("m_uiLockIcon == null");
		}

		if (m_uiLockInfoText)
		{
			NGUITools.SetActive(m_uiLockInfoText.gameObject, bLock);
		}else
		{
		}
		
		return bEnable;
	}

	/// <summary>
	/// Owned coins get Use, or Hide when IsCoinCanBeUsed sets bIsNeedHideReturnButton; the Hide
	/// case still returns true. Example: price 60 with 50 coins gives Buy with BuyButton hidden,
	/// m_ButtonGay shown and false returned.
	/// </summary>
	protected override bool OnIsBuyEnableEvent(bool bLock)
	{
		if (bLock)
		{
			SetButtonState(ButtonState.Hide);
			return false;
		}
		bool bRet = false;
		bool bIsNeedHideReturnButton;
		bRet = GlobalStatistics.IsCoinCanBeUsed(m_eCoinItemType, out bIsNeedHideReturnButton);
		if (bRet)
		{
			if(bIsNeedHideReturnButton)
			{
				SetButtonState(ButtonState.Hide);
			}
			else
			{
				SetButtonState(ButtonState.Use);
				bRet = true;
			}
		}
		else
		{
			// SetButtonState(Buy) activates both objects; the branch below then picks which one
			// stays visible.
			SetButtonState(ButtonState.Buy);
			if (PlayerData.g_tagPlayerData.m_nMyCoins >= m_nBuyPrice)
			{
				bRet = true;
				NGUITools.SetActive(BuyButton, true);
				NGUITools.SetActive(m_ButtonGay, false);
			}
			else
			{
				bRet = false;
				NGUITools.SetActive(BuyButton, false);
				NGUITools.SetActive(m_ButtonGay, true);
			}
		}
		return bRet;
	}

	/// <summary>
	/// Picks the buy or use text for the current coin type from m_eButtonState; in Hide, or for a
	/// type not listed, nothing is shown.
	/// </summary>
	public void ShowMessage()
	{
		switch(m_eCoinItemType)
		{
		case GlobalStatistics.CoinItemType.BaseCoin:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_phoenix]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_phoenix]);
			}
		}break;
		case GlobalStatistics.CoinItemType.Strawberry:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_strawberry]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_strawberry]);
			}
		}break;
		case GlobalStatistics.CoinItemType.Football:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_paws]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_paws]);
			}
		}break;
		case GlobalStatistics.CoinItemType.Jiong:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_pig_head]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_pig_head]);
			}
		}break;
		case GlobalStatistics.CoinItemType.FivePointedStar:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_five_star]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_five_star]);
			}
		}break;
		case GlobalStatistics.CoinItemType.Sunflower:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_sunflower]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_sunflower]);
			}
		}break;
		case GlobalStatistics.CoinItemType.Skeleton:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_mushroom]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_mushroom]);
			}
		}break;
		case GlobalStatistics.CoinItemType.Love:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_caring]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_caring]);
			}
		}break;
		case GlobalStatistics.CoinItemType.Sun:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_orange]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_orange]);
			}
		}break;
		case GlobalStatistics.CoinItemType.Clover:
		{
			if(m_eButtonState == ButtonState.Buy )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_buy_msg_clover]);
			}
			else if(m_eButtonState == ButtonState.Use )
			{
				m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_coin_use_msg_clover]);
			}
		}break;
		}
	}

	protected override void OnShow()
	{
		base.OnShow();
	}
	
	public override void OnInitLanguageUIData()
	{
		// The title, info and dialog ids are offsets from the first coin's entries, so the entries
		// must run in m_nID order; for example m_nID 2 reads the third entry of each group.
		m_strItemTitleLable.text = Lgg.LggA[(int)Lgg.LggID.gm_int_coin_title_phoenix + m_nID];
		m_strItemInfoLable.text = Lgg.LggA[(int)Lgg.LggID.gm_int_coin_info_phoenix + m_nID];
		m_strDlgText = Lgg.LggA[(int)Lgg.LggID.gm_int_coin_dlg_msg_phoenix + m_nID];

		Lgg.setImageButton(BuyButton.GetComponent<UIImageButton>());
		Lgg.setSprite(m_ButtonGay.GetComponent<UISprite>());

		// Replaces the label suffix with the localised text and rebuilds the lock label from the
		// prefix, m_nLevelLock and that suffix.
		m_strLockInfoText[1] = Lgg.LggA[(int)Lgg.LggID.gm_intensify_lock];
		{
			m_uiLockInfoText.text = m_strLockInfoText[0] + m_nLevelLock + m_strLockInfoText[1];
		}
	}
}
