using UnityEngine;

/// <summary>
/// On/off toggle that shows the check sprite according to its state.
/// </summary>
public class UISwitcher : MonoBehaviour
{
    public UISprite m_lstBlackGround; // 底板
    public UISprite m_lstCheck; // 选中按钮
    public bool m_bIsCheck;  // 选中按钮是否是选中的
    public BaseMenu m_clsChildMenu; // 选中后面显示或者不显示的子菜单
    // Use this for initialization
    void Start()
    {
        Check(m_bIsCheck);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Check(bool bCheck)
    {
        // The check sprite's visibility is the only visual sign of the state.
        m_lstCheck.enabled = bCheck;
        m_bIsCheck = bCheck;
    }

    public bool IsCheck()
    {
        return m_bIsCheck;
    }


}
