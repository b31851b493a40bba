/*
 * Shows the detail dialog for one achievement. SetDialogText looks up the entry by index and fills
 * the title, description, reward and progress labels plus the state and icon sprites. It also
 * remembers the index so the share button can pass it on. Pressing share bumps the share-count
 * achievement, hides this dialog and opens the share menu for that same index. All widgets are
 * resolved by scene path in Awake, and SetDialogText relies on them already being set.
 */
using UnityEngine;

public class AchivementInfoDlg : BaseMenu
{
	//标题
	UILabel	m_clsTitleText;
	//成就简介
	UILabel	m_clsInfoText;
	//成就奖励
	UILabel	m_clsAwardText;
	//进度
	UILabel	m_clsDetailText;
	//成就状态精灵
	UISprite	m_StateSprite;
	//成就图标
	UISprite	m_IconSprite;

	UIImageButton	m_clsShareButton;

	ShareTalent	m_clsShareTalent;

	int	m_nCurIndex;

	void Awake()
	{
		m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/AchievementPanel/Achivement_Info_Dlg/";
		m_clsTitleText = GameObject.Find(m_strBasePath + "AchiementName").GetComponent<UILabel>();
		m_clsInfoText = GameObject.Find(m_strBasePath + "IntroduceText").GetComponent<UILabel>();
		m_clsAwardText = GameObject.Find(m_strBasePath + "AwardText").GetComponent<UILabel>();
		m_clsDetailText = GameObject.Find(m_strBasePath + "ProcessText").GetComponent<UILabel>();

		m_StateSprite = GameObject.Find(m_strBasePath + "State_Sprite").GetComponent<UISprite>();
		m_IconSprite = GameObject.Find(m_strBasePath + "Icon_Sprite").GetComponent<UISprite>();

		GameObject	close_button = GameObject.Find(m_strBasePath + "Close_Dark_Button");
		UIEventListener.Get(close_button).onClick = OnCloseButton;

		GameObject share_button = GameObject.Find(m_strBasePath + "Share_Button");
		UIEventListener.Get(share_button).onClick = OnShareButtonDwon;
		m_clsShareButton = share_button.GetComponent<UIImageButton>();

		// The share menu sits under the camera rather than under this dialog's path, so it is
		// found by its own absolute path.
		m_clsShareTalent = GameObject.Find("UI Root (2D)/Camera/ShareSuite").GetComponent<ShareTalent>();
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Alpha1))
			{
			}
	}

	protected override void OnShow()
	{
		base.OnShow();
	}

	public override void OnInitLanguageUIData()
	{
		base.OnInitLanguageUIData();

		//分享按钮
		Lgg.setImageButton(m_clsShareButton);
	}

	void OnCloseButton(GameObject button)
	{
		Show(false);
	}

	void OnShareButtonDwon(GameObject button)
	{
		//分享达人成就
		AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Share10Times].nCurCount ++;
		//隐藏自己
		Show(false);
		//显示分享对话框
		m_clsShareTalent.ShowShareMenu(m_nCurIndex);
	}

	/// <summary>
	/// 设置对话框Text
	/// </summary>
	/// <param name="nIndex">成就下标</param>
	public void  SetDialogText(int nIndex)
	{
		m_nCurIndex = nIndex;

		// The index goes straight into the data array with no range check, so callers must pass a
		// valid achievement index.
		AchievementDataFile.AchievementData_T tagData = AchievementDataFile.GetData()[nIndex];

		//成就名称
		m_clsTitleText.text = tagData.strName;

		//成就简介
		m_clsInfoText.text = tagData.strRepersent;

		//奖励数额
		m_clsAwardText.text = Lgg.LggA[(int)Lgg.LggID.em_dlg_msg2] + tagData.nAwardCoins + Lgg.LggA[(int)Lgg.LggID.em_dlg_msg3];

		//进度
		if (tagData.eState == AchievementDataFile.AchievementState.Finished)
		{
			//已完成
			m_StateSprite.spriteName = "UI_Chengjiu_PIC_Yiwancheng";
			// A finished achievement always shows max over max, e.g. 10/10 when nMaxCount is 10,
			// whatever nCurCount holds.
			m_clsDetailText.text = 
				Lgg.LggA[(int)Lgg.LggID.gm_ach_process] + 
				tagData.nMaxCount + 
				"/" +
				tagData.nMaxCount;
		}
		else
		{
			//进行中
			m_StateSprite.spriteName = "UI_Chengjiu_PIC_Jinxingzhong";
			// An unfinished achievement shows the live count over the maximum, e.g. 3/10.
			m_clsDetailText.text = 
				Lgg.LggA[(int)Lgg.LggID.gm_ach_process] + 
				tagData.nCurCount + 
				"/" +
				tagData.nMaxCount;
		}

		//把文字补全
		m_StateSprite.MakePixelPerfect();
		Lgg.setSprite(m_StateSprite);
		//图标
		m_IconSprite.spriteName = AchievementDataFile.GetIconName(nIndex);
		m_IconSprite.MakePixelPerfect();

		Debug.Log(m_clsInfoText.text);
	}
}
