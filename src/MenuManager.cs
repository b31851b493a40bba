/*
 * Shows its child menus along with itself. Awake gathers every BaseMenu under this object, which
 * includes its own, so OnShow skips that entry.
 */
using UnityEngine;

public class MenuManager : BaseMenu
{

    private BaseMenu[] m_lstBaseMenu = null;

	// Use this for initialization
	void Awake () 
    {
        m_lstBaseMenu = GetComponentsInChildren<BaseMenu>();
	}

    protected override void OnShow()
    {
        base.OnShow();
        for (int tmp = 0; tmp < m_lstBaseMenu.Length; tmp++)
        {
            if (m_lstBaseMenu[tmp] == this)
            {
                continue;
            }
            m_lstBaseMenu[tmp].Show(true);
        }
    }
}
