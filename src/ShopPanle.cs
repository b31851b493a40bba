/*
 * Coin shop page. Awake finds its widgets under the path in m_strDir and collects the
 * ShopBuyCoinDialog children. It then calls InitShopData, which picks a price table by
 * ShopManager.s_ActiveType and gives row i to dialog i. Showing the page hides the yes-or-no
 * dialog and shows the scroll view. The close button hides both this page and ShopManager.
 */
using UnityEngine;

public class ShopPanle : BaseMenu {

	ConversionDialog[] m_lstConversionDialogList = null;
	BaseMenu m_DlgYesOrNo = null; // 确认对话框
	/// <summary>
	/// Base path for every lookup in Awake, set in the inspector. It must end with a slash, because
	/// child names are appended directly.
	/// </summary>
	public string m_strDir;
	ShopManager m_clsShopManager = null;
	public UISprite m_Logo;
	public BaseMenu m_ScollViewPanel;
	
	/// <summary>
	/// One price table row: store product id, coins granted, bonus coins shown in the offer text,
	/// and price.
	/// </summary>
	public struct PriceItemData_T
	{
		public string strItemID;
		public int nCoins;
		public int nPresentCoins;
		public int nPrice;
		
		public PriceItemData_T( string ItemID, int coin, int present_coins, int price )
		{
			strItemID = ItemID;
			nCoins = coin;
			nPresentCoins = present_coins;
			nPrice = price;
		}
	}
	
	ShopBuyCoinDialog[] m_lstShopBuyCoinDialog = null;
	PriceItemData_T[] m_lstPriceItemData = null;
	
	BaseMenu m_clsMenuManager;
	
	#region // ios的商店数据
	void InitShopData()
	{
		switch(ShopManager.s_ActiveType)
		{
		case ShopManager.PlatformType.IOS:
			// Rows follow the dialogs' order from GetComponentsInChildren, so reordering either
			// one changes which offer each button sells.
			m_lstPriceItemData = new PriceItemData_T[]{
				new PriceItemData_T("jinbi180", 	180, 0, 6),
				new PriceItemData_T("jinbi378",		378 ,18, 12),
				new PriceItemData_T("jinbi594", 	594, 54, 18),
				new PriceItemData_T("jinbi2346", 	2346, 306, 68),
				new PriceItemData_T("jinbi3888", 	3888, 648, 108)
			};
			break;
		case ShopManager.PlatformType.Andriod_LT:
			m_lstPriceItemData = new PriceItemData_T[]{
				new PriceItemData_T("jinbi180", 30, 0, 0),
				new PriceItemData_T("jinbi378", 62, 2, 0),
				new PriceItemData_T("jinbi594", 126, 6, 0),
				new PriceItemData_T("jinbi2346", 190, 10, 0),
				new PriceItemData_T("jinbi3888", 318, 18, 0)
			};
			break;
		case ShopManager.PlatformType.Andriod_SM:
			m_lstPriceItemData = new PriceItemData_T[]{
				new PriceItemData_T("BID00000272", 60, 0, 2),
				new PriceItemData_T("BID00000273", 150, 0, 5),
				new PriceItemData_T("BID00000274", 300, 0, 10),
				new PriceItemData_T("BID00000275", 450, 0, 15),
				new PriceItemData_T("BID00000276", 600, 0, 20)
			};
			break;
		case ShopManager.PlatformType.Andriod_MM:
			m_lstPriceItemData = new PriceItemData_T[]{
				new PriceItemData_T("30000840953801", 30, 0, 1),
				new PriceItemData_T("30000840953802", 62, 2, 2),
				new PriceItemData_T("30000840953803", 126, 6, 4),
				new PriceItemData_T("30000840953804", 190, 10, 6),
				new PriceItemData_T("30000840953805", 318, 18, 10)
			};
			break;
		case ShopManager.PlatformType.Andriod_Google:
			m_lstPriceItemData = new PriceItemData_T[]{
				new PriceItemData_T("jinbi180", 180, 0, 8),
				new PriceItemData_T("jinbi378", 378, 18, 15),
				new PriceItemData_T("jinbi594", 594, 54, 23),
				new PriceItemData_T("jinbi2346", 2346, 306, 86),
				new PriceItemData_T("jinbi3888", 3888, 648, 136)
			};
			break;
		// ALL is the only type without its own table, so it falls back to this one.
		default:
			m_lstPriceItemData = new PriceItemData_T[]{
				new PriceItemData_T("jinbi180", 30, 0, 1),
				new PriceItemData_T("jinbi378", 62, 2, 2),
				new PriceItemData_T("jinbi594", 126, 6, 4),
				new PriceItemData_T("jinbi2346", 190, 10, 6),
				new PriceItemData_T("jinbi3888", 318, 18, 10)
			};
			break;
		}
		
		// Dialog i takes row i, so there must be at least as many rows as dialogs; each table here
		// has five.
		for(int i = 0; i < m_lstShopBuyCoinDialog.Length; i++)
		{
			m_lstShopBuyCoinDialog[i].SetPriceData(m_lstPriceItemData[i].strItemID, 
				m_lstPriceItemData[i].nCoins, 
				m_lstPriceItemData[i].nPresentCoins, 
				m_lstPriceItemData[i].nPrice);
		}
	}
	#endregion
	
	//-------------------------------------------
	// Use this for initialization
	void Awake ()
	{
		m_clsShopManager = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ShoptPanel").GetComponent<ShopManager>();
		
		m_strBasePath = m_strDir;
		GameObject _objUI_Close_Button = GameObject.Find(m_strBasePath + "Close_Button");
		if(!_objUI_Close_Button) Debug.LogError("PresentPanle::Button");
		UIEventListener.Get(_objUI_Close_Button).onClick = OnCloseButton;
		
		m_DlgYesOrNo = GameObject.Find(m_strBasePath + "YesOrNoDialogPanel").GetComponent<BaseMenu>();
		if(!m_DlgYesOrNo) Debug.LogError("PresentPanle::m_DlgYesOrNo");
		
		m_ScollViewPanel = GameObject.Find(m_strBasePath + "ScollViewPanel").GetComponent<BaseMenu>();
		
		// Must be filled before InitShopData, which reads this array.
		m_lstShopBuyCoinDialog = gameObject.GetComponentsInChildren<ShopBuyCoinDialog>();
		
		m_clsMenuManager = GameObject.Find(m_strBasePath + "ScollViewPanel").GetComponent<BaseMenu>();
		
		InitShopData();
	}

	void Start () {
	}
	
	/// <summary>
	/// m_Logo is optional; without it only the base language setup runs.
	/// </summary>
	public override void OnInitLanguageUIData()
	{
		base.OnInitLanguageUIData();
		if(m_Logo)
		{
			Lgg.setSprite(m_Logo);
		}
	}

	
	// Update is called once per frame
	void Update () {
		// Pressing the 1 key toggles the yes-or-no dialog.
		if( Input.GetKeyDown(KeyCode.Alpha1) )
		{
			m_DlgYesOrNo.Show(!m_DlgYesOrNo.IsShow());
		}
	}
	
	/// <summary>
	/// Hides this page first, then the ShopManager parent panel.
	/// </summary>
	void OnCloseButton(GameObject button)
	{
		Show( false );
		m_clsShopManager.Show(false);
	}
	
	protected override void OnShow()
	{
		// The yes-or-no dialog starts hidden each time the page opens.
		m_DlgYesOrNo.Show(false);
		
		m_ScollViewPanel.Show(true);
		m_clsMenuManager.Show(true);
	}
	
	
}
