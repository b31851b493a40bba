/*
 * One selectable tab. Check shows or hides the check sprite and the tab's child menu, and Start
 * applies the inspector's m_bIsCheck. The first Check call, whether from Start or from a tab
 * manager, looks up the image button and localizes the sprites once, guarded by isInitLgg.
 */
using UnityEngine;

public class UIMyTable : MonoBehaviour
{
    public UISprite m_lstBlackGround;
    public UISprite m_lstCheck;
    public UISprite m_background;
    UIImageButton m_imgBtn;
    public bool m_bIsCheck;

    //子Panel
    public BaseMenu m_clsChildMenu;

    UIDraggablePanel m_clsUIDraggablePanel;

    // Use this for initialization
    void Start()
    {
        Check(m_bIsCheck);
    }

    // Update is called once per frame
    void Update()
    {
    }

    bool isInitLgg;

    void InitControl()
    {
        if (m_background != null)
        {
            Lgg.setSprite(m_background);
        }
        if (m_lstCheck != null)
        {
            Lgg.setSprite(m_lstCheck);
        }
        if(m_lstBlackGround != null)
        {
            Lgg.setSprite(m_lstBlackGround);
        }
        if(m_imgBtn != null)
        {
            Lgg.setImageButton(m_imgBtn);
        }
        
        
    }
    //设置是否被选中
    public void Check(bool bCheck)
    {

        if (isInitLgg == false)
        {
            m_imgBtn = GetComponent<UIImageButton>();
            if (m_imgBtn == null)
            {
                Debug.LogError("m_imgBtn == null");
            }
            InitControl();
            
            isInitLgg = true;
        }

        // m_lstCheck must be set here, unlike the sprites in InitControl, which are each optional.
        m_lstCheck.enabled = bCheck;
        m_bIsCheck = bCheck;

        if (m_clsChildMenu)
        {
            m_clsChildMenu.Show(bCheck);

            // The scroll position is reset only when a draggable panel is assigned.
            if (m_clsUIDraggablePanel)
            {
                m_clsUIDraggablePanel.verticalScrollBar.scrollValue = 0;
            }
        }

    }

    //获得当前状态
    public bool IsCheck()
    {
        return m_bIsCheck;
    }
}
