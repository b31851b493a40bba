/*
 * Hosts the "my challenges" list. Start finds the grid's item manager and MenuManager, the parent
 * ChallengePanel and the title sprite, and wires the back and close buttons to the parent.
 * SetMyChallengeData pushes a reply into the rows and shows the panel. The panel's OnShow also
 * shows the grid, which makes each row visible.
 */
using UnityEngine;

public class MyChallengePanel : BaseMenu
{
    bool m_isUpdate = false;
    private MyChallengeListItemManager m_myChallengeListItemManager;
    private ChallengePanel m_clsChallengePanel;

    private UISprite m_clsTitle;
    private MenuManager m_clsMenuManager;
	// Use this for initialization
    void Start()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/MyChallengePanel/";
        UIEventListener.Get(GameObject.Find(m_strBasePath + "BackBtn")).onClick = BackToRankList;

        GameObject close = GameObject.Find(m_strBasePath + "CloseButton");
        UIEventListener.Get(close).onClick = ExitChallengePanle;

		m_myChallengeListItemManager = GameObject.Find(m_strBasePath + "MyChallengeInfoPanel/UIGrid").
                                                                GetComponent<MyChallengeListItemManager>();
        m_clsChallengePanel = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel").
                                                                GetComponent<ChallengePanel>();
        m_clsTitle = GameObject.Find(m_strBasePath + "MyChallengeLogo").GetComponent<UISprite>();

        m_clsMenuManager = GameObject.Find(m_strBasePath + "MyChallengeInfoPanel/UIGrid").GetComponent<MenuManager>();
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Depends on Start having run, because the item manager reference is only assigned there.
    /// </summary>
    public void SetMyChallengeData(tagAckQueryThisWeekRankList list)
    {
        m_myChallengeListItemManager.updateData(list);
        Show(true);
    }

    void BackToRankList(GameObject obj)
    {
        m_clsChallengePanel.OnBackToRankList();
    }
    void ExitChallengePanle(GameObject obj)
    {
        m_clsChallengePanel.OnExitChallengePanle();
    }

    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        Lgg.setSprite(m_clsTitle);
    }
    protected override void OnShow()
    {
        base.OnShow();
        // The grid's MenuManager shows each row component beneath it.
        m_clsMenuManager.Show(true);
    }
}
