/*
 * Short-lived recharge prompt. Each show starts a three-second countdown in Update that hides it.
 * Its recharge button opens the shop through GameUI and hides the prompt at once.
 */
using UnityEngine;

public class ShopRecharegeBoard : BaseMenu {
	
	private UILabel m_clsInfoText;
	
	private GameUI m_clsGameUI;
	
	private float m_fWaitingTime = 0.0f;
	const float MAX_SHOW_DLG_TIME = 3.0f;
	
	private UIImageButton m_clsRechargeButton;
	// Use this for initialization
	void Awake ()
	{
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/RechargeBoard/";
		m_clsInfoText = GameObject.Find(m_strBasePath + "Information_Lable").GetComponent<UILabel>();
		
		GameObject _objRechargeButton = GameObject.Find(m_strBasePath + "Recharge_Button");
		UIEventListener.Get(_objRechargeButton).onClick = OnRechargeButtionClick;
		m_clsRechargeButton = _objRechargeButton.GetComponent<UIImageButton>();
		m_clsGameUI = GameObject.Find("UI Root (2D)/UIRoot/UIPanel").GetComponent<GameUI>();
	}
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// It counts only while time is left, so the board is hidden once and then stays idle until
		// OnShow resets the time. At 60 frames per second it hides after about 180 frames.
		if(m_fWaitingTime > 0)
		{
			m_fWaitingTime -= Time.deltaTime;
			if(m_fWaitingTime <= 0)
			{
				Show(false);
			}
		}
	}
	
	protected override void OnShow ()
	{
		base.OnShow ();
		m_fWaitingTime = MAX_SHOW_DLG_TIME;
	}
	
	public override void OnInitLanguageUIData()
	{
		base.OnInitLanguageUIData();
		Lgg.setImageButton(m_clsRechargeButton);
		m_clsInfoText.text = Lgg.LggA[(int)Lgg.LggID.gm_shop_recharge];
	}
	
	void OnRechargeButtionClick( GameObject button )
	{
		m_clsGameUI.ShowChildMenu(GameUI.PanleMenuType.Shop, true);
		Show(false);
	}
}
