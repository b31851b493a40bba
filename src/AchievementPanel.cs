/*
 * Wires up the achievement screen. When shown, it reveals the achievement list and the tab bar and
 * hides the detail dialog. A logo click sent upward as ReceiveDetailAchvInfo opens that dialog for
 * the clicked index.
 */
using UnityEngine;

public class AchievementPanel : BaseMenu
{
	BaseMenu	m_clsAchvListManager;
	AchivementInfoDlg m_clsAchivementInfoDlg;
	BaseMenu	m_clsTabManager;
	UISprite	m_Logo;

	// Use this for initialization
	void Start ()
	{
		// Every widget is found by its full scene path, so renaming or moving one in the hierarchy
		// makes GameObject.Find return null and the chained GetComponent call throw.
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/AchievementPanel/";
		m_clsAchvListManager = GameObject.Find(m_strBasePath + "TableListPanel/Achievenment_All").GetComponent<BaseMenu>();
		m_clsTabManager = GameObject.Find(m_strBasePath + "TableListPanel").GetComponent<BaseMenu>();
		m_clsAchivementInfoDlg = GameObject.Find(m_strBasePath + "Achivement_Info_Dlg").GetComponent<AchivementInfoDlg>();

		//关闭按钮
		GameObject	Obj = GameObject.Find(m_strBasePath + "Close_Button");
		UIEventListener.Get(Obj).onClick = OnCloseButton;
		m_Logo = GameObject.Find(m_strBasePath + "Logo").GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	protected override void OnShow()
	{
		base.OnShow();

		m_clsAchvListManager.Show(true);
		m_clsTabManager.Show(true);
		m_clsAchivementInfoDlg.Show(false);
	}

	public override void OnInitLanguageUIData()
	{
		base.OnInitLanguageUIData();

		Lgg.setSprite(m_Logo);
	}

	public void ReceiveDetailAchvInfo(int nIndex)
	{
		Debug.Log("ReceiveDetailAchvInfo");

		m_clsAchivementInfoDlg.Show(true);
		m_clsAchivementInfoDlg.SetDialogText(nIndex);
	}

	void OnCloseButton(GameObject button)
	{
		Show(false);
	}
}
