/*
 * Draws one row of the "my challenges" list. Awake finds the row's labels and state icons under
 * the grid item named Item plus m_nIndex. MyChallengeListItemManager writes the public fields and
 * raises m_bIsUpdate, and the next Update redraws the row once from them and clears the flag. The
 * accept button passes the row's challenge to the shared IsChallengePanel. OnInitLanguageUIData
 * swaps the button and icon sprites for the current language.
 */
using UnityEngine;

public class MyChallengeListItemEvent : BaseMenu {
    public string m_strRivalNickName = string.Empty;
    public int m_nRivalKillNPCNum;
    public int m_nMyKillNPCNum;
    /// <summary>
    /// Selects which scene item this row binds to, so it must be set before Awake runs; for
    /// example, 0 binds to Item0.
    /// </summary>
    public int m_nIndex = 0;
    /// <summary>
    /// Set by the list manager after it fills the fields. Update redraws only while this is true
    /// and then resets it.
    /// </summary>
    public bool m_bIsUpdate;
    /// <summary>
    /// -1 means the row has no data yet. States 2, 3 and 4 pick a row layout in Update, and any
    /// other value blanks the row.
    /// </summary>
    public int m_nChallengeState = -1;
    public long llChallengeID;
    public int m_nRivalUserID;

    private IsChallengePanel m_isChallengePanel;
    private GameObject AceeptChallenge;
    private GameObject Waiting;
    private GameObject Vctory;
    private GameObject Draw;
    private GameObject Failure;

    private UILabel NickName;
    private UILabel MeKill;
    private UILabel TaKill;
    private UILabel TaKillNPCNum;
    private UILabel MeKillNPCNum;

    private UIImageButton m_clsChallgengButton;
    private UISprite m_clsUIWaiting;
    private UISprite m_clsUIVictory;
    private UISprite m_clsUIDraw;
    private UISprite m_clsUIFailure;

    void Awake()
    {
        m_isChallengePanel = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel/IsChallengePanel").
                                            GetComponent<IsChallengePanel>();
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/MyChallengePanel/MyChallengeInfoPanel/UIGrid/Item" + m_nIndex;
        NickName = GameObject.Find(m_strBasePath + "/NickName").GetComponent<UILabel>();
        MeKill = GameObject.Find(m_strBasePath + "/MeKill").GetComponent<UILabel>();
        TaKill = GameObject.Find(m_strBasePath + "/TaKill").GetComponent<UILabel>();
        TaKillNPCNum = GameObject.Find(m_strBasePath + "/TaKillNPCNum").GetComponent<UILabel>();
        MeKillNPCNum = GameObject.Find(m_strBasePath + "/MeKillNPCNum").GetComponent<UILabel>();
        Failure = GameObject.Find(m_strBasePath + "/Failure");
        Draw = GameObject.Find(m_strBasePath + "/Draw");
        Vctory = GameObject.Find(m_strBasePath + "/Vctory");
        Waiting = GameObject.Find(m_strBasePath + "/Waiting");

        AceeptChallenge = GameObject.Find(m_strBasePath + "/AceeptChallenge");
        if (AceeptChallenge == null)
        {
            Debug.LogError("AceeptChallenge == null");
        }
        // The click handler is still registered when the button was not found, after the error is
        // logged.
        UIEventListener.Get(AceeptChallenge).onClick = AceeptChallengeDel;
        m_clsChallgengButton = AceeptChallenge.GetComponent<UIImageButton>();

        m_clsUIVictory = Vctory.GetComponent<UISprite>();
        m_clsUIWaiting = Waiting.GetComponent<UISprite>();
        m_clsUIDraw = Draw.GetComponent<UISprite>();
        m_clsUIFailure = Failure.GetComponent<UISprite>();
    }

    void Start()
    {

    }

    void Update()
    {
        if (m_bIsUpdate)
        {
            MeKillNPCNum.text = m_nMyKillNPCNum.ToString();
            TaKillNPCNum.text = m_nRivalKillNPCNum.ToString();
            NickName.text = m_strRivalNickName.ToString();
            MeKill.text = Lgg.LggA[(int)Lgg.LggID.chll_mychll_my_kill];
            TaKill.text = Lgg.LggA[(int)Lgg.LggID.chll_mychll_his_kill];

            // The labels were just filled from the fields. The cases below switch the icons and
            // may overwrite one count with a placeholder.
            switch (m_nChallengeState)
            {
                // Only the accept button shows, and the player's own count is replaced with a
                // placeholder.
                case 3://待接收
                    NGUITools.SetActive(Failure, false);
                    NGUITools.SetActive(AceeptChallenge, true);
                    NGUITools.SetActive(Draw, false);
                    NGUITools.SetActive(Vctory, false);
                    NGUITools.SetActive(Waiting, false);
                    MeKillNPCNum.text = "无";
                    break;
                // Only the waiting icon shows, and the rival's count is replaced with a
                // placeholder.
                case 2://待对方接受
                    NGUITools.SetActive(Failure, false);
                    NGUITools.SetActive(AceeptChallenge, false);
                    NGUITools.SetActive(Draw, false);
                    NGUITools.SetActive(Vctory, false);
                    NGUITools.SetActive(Waiting, true);
                    TaKillNPCNum.text = "无";
                    break;
                case 4://挑战完成
                    NGUITools.SetActive(Waiting, false);
                    NGUITools.SetActive(AceeptChallenge, false);
                    // Exactly one of the three tests below holds, so one result icon ends up
                    // active. For example, 5 kills against 3 shows Vctory, and 3 against 3 shows
                    // Draw.
                    if (m_nMyKillNPCNum == m_nRivalKillNPCNum)//平
                    {
                        NGUITools.SetActive(Draw, true);
                        NGUITools.SetActive(Vctory, false);
                        NGUITools.SetActive(Failure, false);
                    }
                    if (m_nMyKillNPCNum > m_nRivalKillNPCNum)//胜
                    {
                        NGUITools.SetActive(Draw, false);
                        NGUITools.SetActive(Vctory, true);
                        NGUITools.SetActive(Failure, false);
                    }
                    if (m_nMyKillNPCNum < m_nRivalKillNPCNum)//负
                    {
                        NGUITools.SetActive(Draw, false);
                        NGUITools.SetActive(Vctory, false);
                        NGUITools.SetActive(Failure, true);
                    }
                    break;
                // Any other state, including -1, hides every icon and empties every label, leaving
                // a blank row.
                default:
                    NGUITools.SetActive(Failure, false);
                    NGUITools.SetActive(AceeptChallenge, false);
                    NGUITools.SetActive(Draw, false);
                    NGUITools.SetActive(Vctory, false);
                    NGUITools.SetActive(Waiting, false);

                    NickName.text = "";
                    MeKill.text = "";
                    TaKill.text = "";
                    TaKillNPCNum.text = "";
                    MeKillNPCNum.text = "";
                    break;
            }
            m_bIsUpdate = false;
        }
    }

    void AceeptChallengeDel(GameObject obj)
    {
        // Passes the row's challenge ID and rival to the shared panel, with IsSend false and this
        // panel's name, before showing it.
        m_isChallengePanel.IsSend = false;
        m_isChallengePanel.llChallengeID = llChallengeID;
        m_isChallengePanel.m_nRivalUserID = m_nRivalUserID;
        m_isChallengePanel.m_strRivalNickName = m_strRivalNickName;
        m_isChallengePanel.PanelName = "MyChallengePanel";
        m_isChallengePanel.Show(true);
    }
    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        Lgg.setImageButton(m_clsChallgengButton);
        Lgg.setSprite(m_clsUIVictory);
        Lgg.setSprite(m_clsUIWaiting);
        Lgg.setSprite(m_clsUIDraw);
        Lgg.setSprite(m_clsUIFailure);
    }
}
