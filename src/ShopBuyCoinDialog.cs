/*
 * One coin pack offer in the shop. ShopPanle passes it a product id, coin count, bonus count and
 * price through SetPriceData. On iPhone, buying goes to the iOS store component. Otherwise it goes
 * to the Android store component picked by ShopManager.s_ActiveType, or else the coins are
 * credited at once. NetGetBuyRusult takes a success flag and message, credits AddCoinNumber on
 * success and shows a message either way.
 */
using UnityEngine;

public class ShopBuyCoinDialog : IntensifyDialog {
	
	private AppleShopAPI m_clsAppleShopAPI = null;
	private AndriodShopBase m_clsAndriodShopAPI = null;
	private ShopManager m_clsShopManager = null;
	
	private int AddCoinNumber = 0;
	private int m_nPresentCoins = 0;
	//	appleid = com.XXX.XXX  (ios中的产品ID)
	private string m_strAppleShopItemName = "jingbi110";
	
	public void SetPriceData(string strItemID, int nBuyCoins, int nPresentCoins, int nPrice)
	{
		m_strAppleShopItemName = strItemID;
		AddCoinNumber = nBuyCoins;
		m_nPresentCoins = nPresentCoins;
		m_nBuyPrice = nPrice;
		m_strPriceText.text = m_nBuyPrice.ToString();
	}
	
	protected override bool Init()
	{
		m_clsShopManager = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ShoptPanel").GetComponent<ShopManager>();
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ShoptPanel/ShoptPanelForIOS/";
		m_clsYesOrNoDialog = GameObject.Find(m_strBasePath + "YesOrNoDialogPanel").GetComponent<YesOrNoDialog>();
		return base.Init();
	}
	
	void Start () {
		m_clsAppleShopAPI = GameObject.Find("BaseRoot/CameraPos/Main Camera").GetComponent<AppleShopAPI>();
		if( m_clsAppleShopAPI == null ) Debug.LogError("m_clsAppleShopAPI == null");
		InitAndriodAPI();
		// Start runs after every Awake, so this replaces the bare number that SetPriceData wrote
		// with a unit-prefixed price. A price of zero or less shows the free text instead.
		m_strPriceText.text = Lgg.LggA[(int)Lgg.LggID.gm_shop_coin_unit] + m_nBuyPrice.ToString();
		if(m_nBuyPrice <= 0){m_strPriceText.text = Lgg.LggA[(int)Lgg.LggID.gm_shop_coin_free];}
		
	}
	
	void InitAndriodAPI()
	{
		// Each store type is found as a component on the main camera.
		switch( ShopManager.s_ActiveType )
		{
			case ShopManager.PlatformType.Andriod_MM:
				m_clsAndriodShopAPI = GameObject.Find("BaseRoot/CameraPos/Main Camera").GetComponent<AndriodMM>();
			break;
			case ShopManager.PlatformType.Andriod_SM:
				m_clsAndriodShopAPI = GameObject.Find("BaseRoot/CameraPos/Main Camera").GetComponent<AndriodSM>();
			break;
			case ShopManager.PlatformType.Andriod_Google:
				m_clsAndriodShopAPI = GameObject.Find("BaseRoot/CameraPos/Main Camera").GetComponent<AndriodGoogleAPI>();
			break;
		}
	}
	
	protected override bool OnIsBuyEnableEvent(bool bLock)
	{
		base.OnIsBuyEnableEvent(bLock);
		return true;
	}
	
	protected override void ReceiveOnshow()
	{
		base.ReceiveOnshow();
		IsBuyEnable();
	}
	
	public void NetGetBuyRusult(bool bSuccessed, string Msg)
	{
		if(bSuccessed)
		{
			Debug.Log(GlobalClass.UpdateTotalScore (AddCoinNumber));
			Debug.Log("IntensifyDialog::Buy");
			m_clsRootMenuPanle.Show(true);
			m_clsMessage.ShowMessage(Msg + Lgg.LggA[(int)Lgg.LggID.gm_shop_coin] + "+" + AddCoinNumber);
		}
		else
		{
			Debug.Log(Msg);
			m_clsMessage.ShowMessage(Msg);
		}
	}
	
	protected override void Buy()
	{
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			m_clsAppleShopAPI.Buy(m_strAppleShopItemName, this,m_nBuyPrice);
		}
		else if( (int)ShopManager.s_ActiveType >= (int)ShopManager.PlatformType.Andriod_MM &&
				(int)ShopManager.s_ActiveType <= (int)ShopManager.PlatformType.Andriod_Google )
		{
			m_clsAndriodShopAPI.Buy(m_strAppleShopItemName, m_nBuyPrice, this);
		}
		else
		{
			// Any other platform credits the coins straight away, with no store call.
			GlobalClass.UpdateTotalScore (AddCoinNumber);
			m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_shop_coin] + "+" + AddCoinNumber);
		}
	}
	
	protected override void OnShow()
	{
		base.OnShow();
	}
	
	public override void OnInitLanguageUIData()
	{
		base.OnInitLanguageUIData();
		m_strDlgText = Lgg.LggA[(int)Lgg.LggID.gm_shop_dlg_item];
		// The title is the coin count followed by the coin word. The bonus line appears only when
		// m_nPresentCoins is above zero, for example 18 for the second iOS row.
		m_strItemTitleLable.text = AddCoinNumber + Lgg.LggA[(int)Lgg.LggID.gm_shop_coin];
		if(m_nPresentCoins > 0)
		{
			m_strItemInfoLable.text = Lgg.LggA[(int)Lgg.LggID.gm_shop_present_text] + m_nPresentCoins;
		}
		else
		{
			m_strItemInfoLable.text = string.Empty;
		}
	}
}
