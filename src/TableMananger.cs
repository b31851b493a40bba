/*
 * Tab strip for the achievement list. Every UIMyTable child routes its click to OnCheckDown, which
 * unchecks all tabs, checks the clicked one and, by the tab's position among the children, sets
 * the achievement filter. OnShow selects the first tab, and ActiveChildTab selects one by index.
 */
using UnityEngine;

public class TableMananger : BaseMenu
{
    private UIMyTable[] m_lstTablelist;

    //成就显示的类
    public AchvListManager m_clsAchvListManager;

    // Use this for initialization
    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/IntensifyPanel/TableListPanel";
        m_lstTablelist = gameObject.GetComponentsInChildren<UIMyTable>();


        for (int i = 0; i < m_lstTablelist.Length; i++)
        {
            UIEventListener.Get(m_lstTablelist[i].gameObject).onClick = this.OnCheckDown;
        }
    }


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCheckDown(GameObject Table)
    {
        UIMyTable clsTable = Table.GetComponent<UIMyTable>();
        int nSec = -1;
        // All tabs are unchecked first because each Check call also shows or hides that tab's
        // child menu; this leaves only the clicked tab's menu visible.
        for (int i = 0; i < m_lstTablelist.Length; i++)
        {
            m_lstTablelist[i].Check(false);
            if (m_lstTablelist[i] == clsTable)
            {
                nSec = i;
            }
        }

        clsTable.Check(true);


        //处理成就显示过滤
        if (m_clsAchvListManager)
        {
        // Position 0 shows all achievements, 1 the finished ones and 2 the unfinished ones; any
        // further tab leaves the filter unchanged.
        switch (nSec)
        {
            //显示全部
            case 0:
                {
                    m_clsAchvListManager.ShowData(AchvListManager.ItemShowFilter.All);
                } break;
            //显示已解锁
            case 1:
                {
                    m_clsAchvListManager.ShowData(AchvListManager.ItemShowFilter.Finished);
                } break;
            //显示未解锁
            case 2:
                {
                    m_clsAchvListManager.ShowData(AchvListManager.ItemShowFilter.Unfinished);
                } break;
        }
        }
    }

    protected override void OnShow()
    {
        base.OnShow();

        //显示全部
        OnCheckDown(m_lstTablelist[0].gameObject);

    }

    //通过代码转换Tab
    public void ActiveChildTab(int Index)
    {
        OnCheckDown(m_lstTablelist[Index].gameObject);
    }
}
