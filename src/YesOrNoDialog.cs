/*
 * Runs a yes/no dialog that callers poll. Showing it resets the state to Dlg_WaitingShow. Yes sets
 * Dlg_Yes, while Close and Cancel both set Dlg_No, and each of them hides the dialog. GetDlgOrder
 * returns that state. SetDialogText replaces the body text set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class YesOrNoDialog : BaseMenu {

    public enum DialogState
	{
		Dlg_WaitingShow,
		Dlg_Yes,
		Dlg_No,
	};

    public string RootDir = "UI Root (2D)/UIRoot/UIPanel/PresentPanel/YesOrNoDialogPanel/";
    DialogState m_CurDialogState;

    UILabel m_clsTitleText;
    UILabel m_clsInfoText;

    List<UIImageButton> m_lstUIImageButton = new List<UIImageButton>();

	// Use this for initialization
	void Awake ()
    {
        m_strBasePath = RootDir;
        m_clsTitleText = GameObject.Find(m_strBasePath + "TitleText").GetComponent<UILabel>();
        m_clsInfoText = GameObject.Find(m_strBasePath + "YesOrNoText").GetComponent<UILabel>();
        m_clsInfoText.text = "123小喵咪";

        GameObject buttton;

        buttton = GameObject.Find(m_strBasePath + "Close_Button");
        UIEventListener.Get(buttton).onClick = this.OnCloseButton;

        buttton = GameObject.Find(m_strBasePath + "Cancel_Button");
        UIEventListener.Get(buttton).onClick = this.OnCloseButton;
        // Only the Cancel and Yes buttons are kept in the list, so the language pass does not
        // restyle Close.
        this.m_lstUIImageButton.Add(buttton.GetComponent<UIImageButton>());

        buttton = GameObject.Find(m_strBasePath + "Yes_Button");
        UIEventListener.Get(buttton).onClick = this.OnYesButton;
        this.m_lstUIImageButton.Add(buttton.GetComponent<UIImageButton>());
	}
	
	// Use this for initialization
	void Start () 
    {
        // The dialog starts hidden and appears only when a caller shows it.
        base.Show(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
        
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
        }
	}

    protected override void OnShow()
    {
        base.OnShow();
        // Reset on each showing, so an earlier answer is not read back as the answer to the new
        // question.
        m_CurDialogState = DialogState.Dlg_WaitingShow;
    }

    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        // Sets the localized title and refreshes each listed button's images through Lgg.
        this.m_clsTitleText.text = Lgg.LggA[(int)Lgg.LggID.gm_cmm_dlg_title];
        foreach (UIImageButton it in this.m_lstUIImageButton)
        {
            Lgg.setImageButton(it);
        }
    }

    void OnCloseButton(GameObject button)
    {
        Show(false);
        m_CurDialogState = DialogState.Dlg_No;
    }

    void OnYesButton(GameObject button)
    {
        Show(false);
        m_CurDialogState = DialogState.Dlg_Yes;
    }

    public DialogState GetDlgOrder()
    {
        return m_CurDialogState;
    }
    public void SetDialogText(string strText)
    {
        this.m_clsInfoText.text = strText;
    }
}
