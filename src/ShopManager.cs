/*
 * Entry panel of the shop. Showing it picks a platform type and shows the ShopPanle found under
 * ShoptPanelForIOS. s_ActiveType is static, and ShopPanle and ShopBuyCoinDialog read it to pick
 * price tables and store components.
 */
using UnityEngine;

public class ShopManager : BaseMenu {

    public enum PlatformType
    {
        IOS,
        Andriod_MM,
        Andriod_LT,
        Andriod_SM,
        Andriod_Google,
		ALL
    }

	ShopPanle m_clsShopPanle = null;
	
	public static PlatformType s_ActiveType = PlatformType.Andriod_SM;
	void Start () {
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ShoptPanel/";
		m_clsShopPanle = GameObject.Find(m_strBasePath + "ShoptPanelForIOS").GetComponent<ShopPanle>();
	}
	
	void Update () {
	}
	
	protected override void OnShow()
	{
		// iPhone uses IOS. Android keeps Andriod_LT or Andriod_Google and maps every other type to
		// Andriod_Google. Other platforms pass s_ActiveType as it is.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ShowDialog(PlatformType.IOS, true);
		}
		else if( Application.platform == RuntimePlatform.Android )
		{
			switch(s_ActiveType)
			{
			case PlatformType.Andriod_LT:
				ShowDialog(PlatformType.Andriod_LT, true);
				break;
			case PlatformType.Andriod_Google:
				ShowDialog(PlatformType.Andriod_Google, true);
				break;
			default:
				ShowDialog(PlatformType.Andriod_Google, true);
				break;
			}
		}
		else
		{
			ShowDialog(s_ActiveType, true);
		}
	}
	
	void ShowDialog( PlatformType eType, bool bShow )
	{
		m_clsShopPanle.Show(bShow);
	}
}
