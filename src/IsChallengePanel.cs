/*
 * Confirmation popup for a challenge between the logged-in player and a rival. Callers fill the
 * public rival and challenge fields, and showing the popup fills both nickname labels. Sure passes
 * IsSend, the rival ID and the challenge ID to ChallengePanel.OnQueryChallenge, and Cancel only
 * hides the popup.
 */
using UnityEngine;

public class IsChallengePanel : BaseMenu
{
    public string PanelName;
    public bool IsSend;
    public long llChallengeID;
    public int m_nRivalUserID;
    public string m_strRivalNickName;

    ShowMessageText m_clsMessage;

    UILabel MyNickName, TANickName;
    ChallengePanel m_clsChallengePanel;
    UIImageButton[] m_lstUIImageButton;
	// Use this for initialization
    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/IsChallengePanel/";
        MyNickName = GameObject.Find(m_strBasePath + "MyNickName").GetComponent<UILabel>();
        TANickName = GameObject.Find(m_strBasePath + "TANickName").GetComponent<UILabel>();
        m_clsChallengePanel = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel").GetComponent<ChallengePanel>();

        // Every image button under this panel is collected once, so OnInitLanguageUIData can
        // localize each of them.
        this.m_lstUIImageButton = base.GetComponentsInChildren<UIImageButton>();
    }
	void Start () 
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/IsChallengePanel/";
        UIEventListener.Get(GameObject.Find(m_strBasePath + "Cancel")).onClick = OnCancel;
        UIEventListener.Get(GameObject.Find(m_strBasePath + "Sure")).onClick = OnYes;

        m_clsMessage = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        for (int i = 0; i < this.m_lstUIImageButton.Length; i++)
        {
            Lgg.setImageButton(this.m_lstUIImageButton[i]);
        }
    }
    protected override void OnShow()
    {
        base.OnShow();
        MyNickName.text = PlayerData.m_tagLoginUserData.m_strNickName;
        // Reads m_strRivalNickName at show time, so it must be set before the popup is shown.
        TANickName.text = m_strRivalNickName;
    }

    private void OnYes(GameObject obj)
    {
        // This handler does not hide the popup itself.
        m_clsChallengePanel.OnQueryChallenge(IsSend, m_nRivalUserID, llChallengeID);
    }

    private void OnCancel(GameObject obj)
    {
        this.Show(false);
    }
}
