/*
 * A BaseMenu dialog that shows a mission text and an award text in two labels under a fixed UI
 * path. It hides itself through Show(false) when its close button is clicked. When language data
 * is initialised, it passes its close button and background to Lgg.
 */
using UnityEngine;

public class EmergencyDialog : BaseMenu
{
    private UILabel m_clsMissionInfo;
    private UILabel m_clsAwardInfo;
    private UIImageButton m_clsCloseButton;
    private UISprite m_clsBG;

	// Use this for initialization
	void Start ()
    {
        // Kept in the inherited path field. Every Find in Start appends a child name to it, so
        // each named child must exist under this path.
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/EmergencyEventControler/InfomationDialog/";

        m_clsMissionInfo = GameObject.Find(m_strBasePath + "Label_Mission_Info").GetComponent<UILabel>();
        m_clsAwardInfo = GameObject.Find(m_strBasePath + "Label_Award_Info").GetComponent<UILabel>();

        GameObject objCloseButton = GameObject.Find(m_strBasePath + "Close_Button");
        UIEventListener.Get(objCloseButton).onClick = OnCloseButtonDown;
        m_clsCloseButton = objCloseButton.GetComponent<UIImageButton>();
        m_clsBG = GameObject.Find(m_strBasePath + "BG").GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetInformation(string strMissionInfo,string strAward)
    {
        m_clsMissionInfo.text = strMissionInfo;
        m_clsAwardInfo.text = strAward;
    }

    private void OnCloseButtonDown(GameObject Button)
    {
        Show(false);

    }
    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();

        Lgg.setImageButton(m_clsCloseButton);

        Lgg.setSprite(m_clsBG);
    }
}
