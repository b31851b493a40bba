/*
 * Draws one row of the weekly ranking list. Awake binds to the grid item named Item plus m_nIndex,
 * and Start blanks the labels and hides the buttons until data arrives. Code outside this class
 * writes the public fields and sets m_bIsUpdate. The next Update then draws the rank, name, kill
 * count and the challenge button that fits the state, and clears the flag. Send and accept clicks
 * pass the row's challenge to the shared IsChallengePanel, differing only in the IsSend value.
 */
using UnityEngine;

public class RankListItemEvent : BaseMenu {
    public string m_strRivalNickName = string.Empty;
    public int m_nRivalKillNPCNum;
    /// <summary>
    /// Binds the row to a scene item and must be set before Awake runs. Only rows 0 to 2 look up a
    /// crown object.
    /// </summary>
    public int m_nIndex = 0;
    public bool m_bIsUpdate;
    /// <summary>
    /// -1 means the row holds no data, and both click handlers ignore clicks in that state.
    /// </summary>
    public int m_nChallengeState = -1;
    public long llChallengeID;
    public int m_nRivalUserID;
    public int m_nRank;

    private UILabel nickName;
    private UILabel killNPCNum;
    private UILabel rank;

    private GameObject sendChallenge;
    private GameObject acceptChallenge;
    private GameObject waitingChallenge;

    private IsChallengePanel m_isChallengePanel;

    private GameObject ImperialCrown;
    /// <summary>
    /// Sprite names for ranks 1, 2 and 3, in that order.
    /// </summary>
    private string[] ImperialCrownName;

    void Awake()
    {
        m_isChallengePanel = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ChallengePanel/IsChallengePanel").
                                            GetComponent<IsChallengePanel>();
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/RankingPanel/OtherRankingInfoPanel/UIGrid/Item" + m_nIndex;

        if (m_nIndex < 3)
        {
            ImperialCrown = GameObject.Find(m_strBasePath + "/ImperialCrown");
        }
        rank = GameObject.Find(m_strBasePath + "/RankingNumber").GetComponent<UILabel>();
        nickName = GameObject.Find(m_strBasePath + "/NickName").GetComponent<UILabel>();
        killNPCNum = GameObject.Find(m_strBasePath + "/KillNPCNum").GetComponent<UILabel>();
        sendChallenge = GameObject.Find(m_strBasePath + "/SendChallengeBtn");

        if (!sendChallenge)
		{
			Debug.LogError("!sendChallenge : " + m_strBasePath + "/SendChallengeBtn");
		}
        acceptChallenge = GameObject.Find(m_strBasePath + "/AcceptChallengeBtn");
        waitingChallenge = GameObject.Find(m_strBasePath + "/WaitingChallenge");

        UIEventListener.Get(sendChallenge).onClick = SendChallenge;
        UIEventListener.Get(acceptChallenge).onClick = AcceptChallenge;

        ImperialCrownName = new string[3];

        ImperialCrownName[0] = "UI_Paihang_Huangguan_Jin";
        ImperialCrownName[1] = "UI_Paihang_Huangguan_Yin";
        ImperialCrownName[2] = "UI_Paihang_Huangguan_Tong";    
    }

    void Start()
    {
        nickName.text = string.Empty;
        killNPCNum.text = string.Empty;
        rank.text = string.Empty;
        NGUITools.SetActive(waitingChallenge, false);
        NGUITools.SetActive(acceptChallenge, false);
        NGUITools.SetActive(sendChallenge, false);

        if (m_nIndex < 3)
        {
            NGUITools.SetActive(ImperialCrown, false);
        }
    }

    void Update()
    {
        if (m_bIsUpdate)
        {
            killNPCNum.text = m_nRivalKillNPCNum.ToString();
            nickName.text = m_strRivalNickName;
            rank.text = m_nRank.ToString();

            if (m_nIndex < 3)
            {
                // Ranks above 3 show the number. Ranks 1 to 3 show the crown instead, using sprite
                // m_nRank - 1; for example, rank 2 uses entry 1.
                if (m_nRank > 3)
                {
                    NGUITools.SetActive(ImperialCrown, false);
                    NGUITools.SetActive(rank.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(ImperialCrown, true);
                    NGUITools.SetActive(rank.gameObject, false);
                    ImperialCrown.GetComponent<UISprite>().spriteName = ImperialCrownName[m_nRank - 1];
                }
            }

            // State 1 shows the send button, 3 the accept button, 2 the waiting icon and 4 none of
            // them. Other values leave the buttons as they were.
            switch (m_nChallengeState)
            {
                case 1:
                    NGUITools.SetActive(waitingChallenge, false);
                    NGUITools.SetActive(acceptChallenge, false);
                    NGUITools.SetActive(sendChallenge, true);
                    break;
                case 3:
                    NGUITools.SetActive(waitingChallenge, false);
                    NGUITools.SetActive(acceptChallenge, true);
                    NGUITools.SetActive(sendChallenge, false);
                    break;
                case 2:
                    NGUITools.SetActive(waitingChallenge, true);
                    NGUITools.SetActive(acceptChallenge, false);
                    NGUITools.SetActive(sendChallenge, false);
                    break;
                case 4:
                    NGUITools.SetActive(waitingChallenge, false);
                    NGUITools.SetActive(acceptChallenge, false);
                    NGUITools.SetActive(sendChallenge, false);
                    break;
            }

            // The player's own row never shows a challenge button, whatever its state.
            if (m_nRivalUserID == PlayerData.m_tagLoginUserData.m_nUserId)
            {
                NGUITools.SetActive(waitingChallenge, false);
                NGUITools.SetActive(acceptChallenge, false);
                NGUITools.SetActive(sendChallenge, false);
            }

            m_bIsUpdate = false;
        }
    }

    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        Lgg.setImageButton(acceptChallenge.GetComponent<UIImageButton>());
        Lgg.setImageButton(sendChallenge.GetComponent<UIImageButton>());
        Lgg.setSprite(waitingChallenge.GetComponent<UISprite>());
    }

    /// <summary>
    /// Ignored until the row has data. Otherwise the row's challenge ID, rival and origin panel
    /// name go to the shared panel before it is shown.
    /// </summary>
    void AcceptChallenge(GameObject obj)
    {
        if (m_nChallengeState == -1)
        {
            return;
        }
        m_isChallengePanel.IsSend = false;
        m_isChallengePanel.llChallengeID = llChallengeID;
        m_isChallengePanel.m_nRivalUserID = m_nRivalUserID;
        m_isChallengePanel.m_strRivalNickName = m_strRivalNickName;
        m_isChallengePanel.PanelName = "RankingPanel";
        m_isChallengePanel.Show(true);
    }

    void SendChallenge(GameObject obj)
    {
        if (m_nChallengeState == -1)
        {
            return;
        }
        m_isChallengePanel.IsSend = true;
        m_isChallengePanel.llChallengeID = llChallengeID;
        m_isChallengePanel.m_nRivalUserID = m_nRivalUserID;
        m_isChallengePanel.m_strRivalNickName = m_strRivalNickName;
        m_isChallengePanel.PanelName = "RankingPanel";
        m_isChallengePanel.Show(true);
    }
}
