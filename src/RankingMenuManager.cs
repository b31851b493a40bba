/*
 * Each time this menu is shown, it runs the base show logic and then shows every RankListItemEvent
 * row under this object.
 */
using UnityEngine;

public class RankingMenuManager : BaseMenu {
	
	BaseMenu[] m_lstBaseMenu = null;
	
	void Awake()
	{
		m_lstBaseMenu = GetComponentsInChildren<RankListItemEvent>();
	}
	
	protected override void OnShow()
	{
		base.OnShow();
		for(int i = 0; i < m_lstBaseMenu.Length; i++)
		{
			//跳过自己
			if(m_lstBaseMenu[i] == this)continue;
			m_lstBaseMenu[i].Show(true);
		}
	}
}
