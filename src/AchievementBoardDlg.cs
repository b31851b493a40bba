/*
 * Shows the popup for a reached achievement. Awake looks up the label, icon, buttons and shared
 * game objects by absolute scene path and wires the buttons. Init then fills the text and icon for
 * one achievement and adds its coin award to the total score. The index Init saves is read later
 * by the share button, so Init has to run before that button is pressed. Every button hides the
 * dialog through Show(false), and the view and share buttons also open another menu.
 */
using UnityEngine;
using System.Collections.Generic;


//成就面板, 系统达成成就时的对话框
public class AchievementBoardDlg : BaseMenu
{
    UILabel m_clsInfoText;
    UISprite m_clsIcon;

    // 声明字段值, 其中m_strInfoTextSection大小他 必须是3
    
    string[] m_strInfoTextSection = { "恭喜你，达成了[FFD700]",  // 0
	        "[-]成就，获得了[FFD700]", // 1
	        "[-]金币。" }; // 2




    /// <summary>
    /// Holds the next, view and share buttons but not the close button; OnInitLanguageUIData passes
    /// each of them to Lgg.setImageButton.
    /// </summary>
    List<UIImageButton> m_lstUIImageButton = new List<UIImageButton>();

    ShareTalent m_clsShareTalent;
    int m_nCurIndex;
    GameUI m_clsGameUI;
    protected ShowMessageText m_clsMessage;

    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/AchievementBoard/";
        m_clsInfoText = GameObject.Find(m_strBasePath + "Information_Lable").GetComponent<UILabel>();
        m_clsInfoText.text = "成就达成123...";

        m_clsIcon = GameObject.Find(m_strBasePath + "Icon").GetComponent<UISprite>();

        m_clsIcon.spriteName = "UI_Chengjiu_Pic_01_gray";

	    GameObject clsOBJButton = GameObject.Find(m_strBasePath + "Close_Button");
        UIEventListener.Get(clsOBJButton).onClick = OnCloseButton;

        clsOBJButton = GameObject.Find(m_strBasePath + "Next_Button");
		// The next button is wired to the same handler as the close button, so pressing it only
		// hides the dialog.
		UIEventListener.Get(clsOBJButton).onClick = OnCloseButton;
		m_lstUIImageButton.Add(clsOBJButton.GetComponent<UIImageButton>());

        clsOBJButton = GameObject.Find(m_strBasePath + "Veiw_Button");
        UIEventListener.Get(clsOBJButton).onClick = OnVeiwsButtionClick;
		m_lstUIImageButton.Add(clsOBJButton.GetComponent<UIImageButton>());

        clsOBJButton = GameObject.Find(m_strBasePath + "Share_Button");
        UIEventListener.Get(clsOBJButton).onClick = OnShareButtionClick;
		m_lstUIImageButton.Add(clsOBJButton.GetComponent<UIImageButton>());

        m_clsGameUI = GameObject.Find("UI Root (2D)/UIRoot/UIPanel").GetComponent<GameUI>();

        m_clsMessage = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();

        m_clsShareTalent = GameObject.Find("UI Root (2D)/Camera/ShareSuite").GetComponent<ShareTalent>();

    }
    
    // Use this for initialization
    void Start()
    {


    }
    
    void Update()
    {

    }

    void OnCloseButton(GameObject button)
    {
        Show(false);
    }

    void OnVeiwsButtionClick(GameObject button)
    {
        m_clsGameUI.ShowChildMenu(GameUI.PanleMenuType.Achievement, true);
        Show(false);
    }

    void OnShareButtionClick(GameObject button)
    {
        // Counts the share toward the Share10Times achievement before the share menu opens with
        // the index Init stored.
        AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Share10Times].nCurCount++;
        Show(false);
        m_clsShareTalent.ShowShareMenu(m_nCurIndex);
	}

    // Public
    public void Init(AchievementDataFile.AchievementType eType)
    {
		Debug.Log("Achievement::Init");
		
		Debug.Log("Achievement::Init" + Lgg.LggA[(int)Lgg.LggID.gm_ach_msg1]);
		
		// Each Init overwrites the three default text pieces with language strings, so the array
		// must keep exactly three slots.
		m_strInfoTextSection[0] = Lgg.LggA[(int)Lgg.LggID.gm_ach_msg1];
		m_strInfoTextSection[1] = Lgg.LggA[(int)Lgg.LggID.gm_ach_msg2];
		m_strInfoTextSection[2] = Lgg.LggA[(int)Lgg.LggID.gm_ach_msg3];
		
        m_nCurIndex = (int)eType;
		
		int nAddCoins = AchievementDataFile.GetData()[m_nCurIndex].nAwardCoins;
		
		// Builds the text as piece 0, the achievement name, piece 1, the coin count, then piece 2;
		// for a name N and 30 coins it reads piece0 + N + piece1 + "30" + piece2.
		m_clsInfoText.text = m_strInfoTextSection[0] + AchievementDataFile.GetData()[m_nCurIndex].strName + m_strInfoTextSection[1] + nAddCoins + m_strInfoTextSection[2];

		m_clsIcon.spriteName = AchievementDataFile.GetIconName(m_nCurIndex);
        m_clsIcon.MakePixelPerfect();

        m_clsMessage.ShowMessage("+" + nAddCoins + Lgg.LggA[(int)Lgg.LggID.gm_ach_msg4]);

		// The award reaches the total score as soon as Init runs, whether or not the dialog is
		// shown afterwards.
		GlobalClass.UpdateTotalScore(nAddCoins);
    }
	
	public override void OnInitLanguageUIData()
	{
		base.OnInitLanguageUIData();
		
		foreach(UIImageButton child in m_lstUIImageButton)
		{
			Lgg.setImageButton(child);
		}
	}
}
