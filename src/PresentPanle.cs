/*
 * Lists conversion items. Awake finds the close button, a yes-or-no dialog and every
 * ConversionDialog under the scroll grid. OnShow hides the dialog, then shows each item and calls
 * IsConversionEnable on it. IsExitConversionItem reports whether any item currently allows
 * conversion.
 */
using UnityEngine;

public class PresentPanle : BaseMenu
{
    ConversionDialog[] m_lstConversionDialogList;
    BaseMenu m_DlgYesOrNo;
    private UISprite m_clsLogo;
    /// <summary>
    /// Makes OnShow apply the language logo sprite only on the first show.
    /// </summary>
    private bool m_bInitData = false;

    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/PresentPanel/";

        GameObject button = GameObject.Find(m_strBasePath + "Close_Button");
        if (!button)
        {
            Debug.LogError("PresentPanle::Button");
        }
        UIEventListener.Get(button).onClick = OnCloseButton;

        m_DlgYesOrNo = GameObject.Find(m_strBasePath + "YesOrNoDialogPanel").GetComponent<BaseMenu>();
        if (!m_DlgYesOrNo)
        {
            Debug.LogError("PresentPanle::m_DlgYesOrNo");
        }

        GameObject tableItems = GameObject.Find(m_strBasePath + "ScollViewPanel/UIGrid");
        m_lstConversionDialogList = tableItems.GetComponentsInChildren<ConversionDialog>();

        m_clsLogo = GameObject.Find(m_strBasePath + "Logo").GetComponent<UISprite>();
    }

    void Start()
    {

    }

    void Update()
    {
    }

    void OnCloseButton(GameObject button)
    {
        Debug.Log("PresentPanle::OnCloseButton");
        Show(false);
    }

    protected override void OnShow()
    {
        if (!m_bInitData)
        {
            Lgg.setSprite(m_clsLogo);
            m_bInitData = true;
        }
        m_DlgYesOrNo.Show(false);
        for (int tmp = 0; tmp < m_lstConversionDialogList.Length; tmp++)
        {
            m_lstConversionDialogList[tmp].Show(true);
            m_lstConversionDialogList[tmp].IsConversionEnable();
        }
    }

    /// <summary>
    /// Stops at the first item whose IsConversionEnable returns true. Returns false if none do or
    /// if the list is empty.
    /// </summary>
    public bool IsExitConversionItem()
    {
        bool bRlt = false;
        for (int tmp = 0; tmp < m_lstConversionDialogList.Length; tmp++)
        {
            bRlt = m_lstConversionDialogList[tmp].IsConversionEnable();
            if (bRlt)
            {
                return bRlt;
            }
        }
        return bRlt;
    }

    
}
