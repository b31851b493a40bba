/*
 * Intensify panel container. On show it hides the yes/no confirmation dialog and shows the tab
 * table, and its close button hides the panel and saves all files through GlobalClass.
 */
using UnityEngine;

public class IntersifyPanle : BaseMenu
{
    public TableMananger m_clsTableMananger;
    BaseMenu m_DlgYesOrNo;
    UISprite m_clsLogo;

    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/IntensifyPanel/";

        GameObject closeButton = GameObject.Find(m_strBasePath + "Close_Button");
        UIEventListener.Get(closeButton).onClick = OnCloseButton;
        m_clsLogo = GameObject.Find(m_strBasePath + "Logo").GetComponent<UISprite>();

        m_DlgYesOrNo = GameObject.Find(m_strBasePath + "YesOrNoDialogPanel").GetComponent<BaseMenu>();
        if (!m_DlgYesOrNo)
        {
            Debug.LogError("PresentPanle::m_DlgYesOrNo");
        }
    }

    // Use this for initialization
    void Start () 
    {
        
	}
	
	// Update is called once per frame
    void Update()
    {

    }
    void OnCloseButton(GameObject button)
    {
        Debug.Log("IntersifyPanle::OnCloseButton");
        this.Show(false);
        // The panel is hidden first and then GlobalClass.SaveAllFiles runs, so every close
        // triggers a full save.
        GlobalClass.SaveAllFiles();
    }
    protected override void OnShow()
    {
        base.OnShow();
        // Hiding the confirmation dialog here means reopening the panel never shows one left over
        // from the last visit.
        m_DlgYesOrNo.Show(false);
        m_clsTableMananger.Show(true);
    }
    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        Lgg.setSprite(this.m_clsLogo);
    }
}
