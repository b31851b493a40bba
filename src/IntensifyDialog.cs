/*
 * A base purchase dialog for intensify items. Awake calls the virtual Init, binds BuyButton to
 * OnBuy, finds the shared yes/no dialog and message board, and locates the lock icon and label
 * children by name. A paid click opens the confirmation and sets m_bWaitingOrder, which Update
 * polls each frame until the player answers. IsBuyEnable combines the level lock with
 * OnIsBuyEnableEvent to drive the button and lock widgets; subclasses override these hooks.
 */
using UnityEngine;

public class IntensifyDialog : BaseMenu 
{
	public int m_nBuyPrice = 60;
	public GameObject BuyButton;
	public UILabel m_strPriceText;
	public UILabel m_strItemTitleLable;
	public UILabel m_strItemInfoLable;
	public int m_nID = -1;
	public BaseMenu m_clsRootMenuPanle;
	public string m_strDlgText = "对话框提示文字";
	public int m_nLevelLock;
	protected YesOrNoDialog m_clsYesOrNoDialog;
	protected bool m_bWaitingOrder;
	protected ShowMessageText m_clsMessage;
	protected UISprite m_uiLockIcon;
	protected UILabel m_uiLockInfoText;
	/// <summary>
	/// Prefix and suffix around m_nLevelLock in the lock label; the suffix is replaced by localised
	/// text in OnInitLanguageUIData.
	/// </summary>
	protected string[] m_strLockInfoText = {"LV:", "解锁"};


	void Awake()
	{
		// Runs first so subclass caches exist before IsBuyEnable at the end of Awake calls the
		// overridden hooks.
		Init();

		m_bWaitingOrder = false;
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/IntensifyPanel/";
		UIEventListener.Get(BuyButton).onClick = OnBuy;

		// Keeps a dialog already set by Init; only a null reference triggers the lookup under
		// m_strBasePath.
		if (m_clsYesOrNoDialog == null)
		{
			m_clsYesOrNoDialog = GameObject.Find(m_strBasePath + "YesOrNoDialogPanel").GetComponent<YesOrNoDialog>();
		}

		m_clsMessage = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();

		m_strPriceText.text = m_nBuyPrice.ToString();

		UISprite[] uiListUISprite = gameObject.GetComponentsInChildren<UISprite>();
		for (int n = 0; n < uiListUISprite.Length; n++)
		{
			if (uiListUISprite[n].name == "LockIcon")
			{
				m_uiLockIcon = uiListUISprite[n];
				break;
			}
		}

		UILabel[] uiListUILabel = gameObject.GetComponentsInChildren<UILabel>();
		for (int n = 0; n < uiListUILabel.Length; n++)
		{
			if (uiListUILabel[n].name == "LockInfoText")
			{
				m_uiLockInfoText = uiListUILabel[n];
				// With m_nLevelLock 5 the label reads the prefix, then 5, then the suffix.
				m_uiLockInfoText.text = m_strLockInfoText[0] + m_nLevelLock + m_strLockInfoText[1];
				break;
			}
		}

		IsBuyEnable();
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Any dialog state other than Yes or No keeps waiting, so Buy runs at most once per
		// confirmation.
		if (m_bWaitingOrder)
		{
			if (m_clsYesOrNoDialog.GetDlgOrder() == YesOrNoDialog.DialogState.Dlg_Yes)
			{
				Buy();
				m_bWaitingOrder = false;
			}
			else if (m_clsYesOrNoDialog.GetDlgOrder() == YesOrNoDialog.DialogState.Dlg_No)
			{
				m_bWaitingOrder = false;
			}
		}
	}

	protected virtual void OnBuy(GameObject button)
	{
        Debug.Log("OnBuy");

		// Free items skip the confirmation dialog and buy at once.
		if (m_nBuyPrice <= 0)
		{
			Buy();
			return;
		}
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
	}

	protected virtual void Buy()
	{
		Debug.Log("Buy");
		if(IsBuyEnable())
		{
			if(OnBuyEvent())
			{
				// The price is deducted only when OnBuyEvent returns true; the base version
				// returns false, so it charges nothing.
				Debug.Log(GlobalClass.UpdateTotalScore(-m_nBuyPrice));
			}
			// Refreshes the button and lock widgets after the purchase.
			IsBuyEnable();
			Debug.Log("IntensifyDialog::Buy");
			m_clsRootMenuPanle.Show(true);
		}
		else
		{

		}
	}

	protected override void OnShow()
	{
		base.OnShow();
		m_bWaitingOrder = false;
	}

    public override void OnInitLanguageUIData()
    {
        m_strLockInfoText[1] = Lgg.LggA[(int)Lgg.LggID.gm_intensify_lock];
        base.OnInitLanguageUIData();
    }

	//return true buy enable, false buy disable;
	public virtual bool IsBuyEnable()
	{
		bool bLock = OnIsLockEvent();
		bool bEnable = OnIsBuyEnableEvent(bLock);
		if (bLock)
		{
			bEnable = false;
			NGUITools.SetActive(BuyButton, bEnable);
		}
		else
		{
			NGUITools.SetActive(BuyButton, bEnable);
		}
		if (m_uiLockIcon)
		{
			NGUITools.SetActive(m_uiLockIcon.gameObject, bLock);
		}
		else
		{
		}

		if (m_uiLockInfoText)
		{
			NGUITools.SetActive(m_uiLockInfoText.gameObject, bLock);
			m_uiLockInfoText.text = m_strLockInfoText[0] + m_nLevelLock + m_strLockInfoText[1];
		}else
		{
		}
		// Locked always returns false; otherwise the result of OnIsBuyEnableEvent is returned,
		// which is false in this base class, so BuyButton stays hidden unless a subclass overrides
		// it.
		return bEnable; 
	}

	protected virtual bool Init()
	{
		return false;
	}
	
	protected virtual bool OnBuyEvent()
	{
		m_clsMessage.ShowMessage ("Buy success!");
		return false;
	}

	protected virtual bool OnIsBuyEnableEvent(bool bLock)
	{
		return false;
	}

	protected virtual bool OnIsLockEvent()
	{
		// Locked while the player level is below m_nLevelLock: level 4 with lock 5 is locked,
		// level 5 is not.
		if (PlayerData.g_tagPlayerData.nCurLevel < m_nLevelLock)
		{
			return true;
		}
		return false;
	}

	protected override void ReceiveOnshow()
	{
		base.ReceiveOnshow();
		// Re-evaluates lock and buy state each time the panel receives a show.
		IsBuyEnable();
	}

}
