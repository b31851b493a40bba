/*
 * Level-up popup that announces what the new player level unlocks and hides itself after
 * MAX_SHOW_DLG_TIME seconds. OnPlayerLevelChange stores the level, shows the board and starts the
 * countdown. OnShow builds the message from three text sections placed around the level number and
 * that level's entry in the static unlock table, and Update hides the board when the countdown
 * expires. The view button opens the intensify menu and selects the child tab given by the entry's
 * ShowDialogType, whose numeric values double as tab indices. OnInitLanguageUIData replaces the
 * sections and unlock texts with localized strings.
 */
using UnityEngine;

public class IntensifyUnLockBoard : BaseMenu
{
    /// <summary>
    /// Equals the length of m_tagUnLockData, so levels 0 through 29 index inside the table.
    /// </summary>
    const int MAX_UNLOCK_COUNT = 30;
    const float MAX_SHOW_DLG_TIME = 3f;

    /// <summary>
    /// The numeric values are passed to TableMananger.ActiveChildTab as tab indices: Coin is 0,
    /// Item is 1 and Npc is 2.
    /// </summary>
    public enum ShowDialogType
    {
        Coin = 0,
        Item,
        Npc
    }

    [System.Serializable]
    public struct UnlockData_T
    {
        public string strText;
        public IntensifyUnLockBoard.ShowDialogType eType;

        public UnlockData_T(string strTextInfo,ShowDialogType eShowDialogType)
        {
            this.strText = strTextInfo;
            this.eType = eShowDialogType;
        }
    }

    /// <summary>
    /// Three pieces: one before the level number, one between the number and the unlock text, and
    /// one after the unlock text. They are overwritten with localized strings in
    /// OnInitLanguageUIData.
    /// </summary>
    string[] m_strInfoTextSection = new string[] { "恭喜您，等级提升至[FFD700]", "[-]级！当前可[FFD700]", "[-]！" };
    UILabel m_clsInfoText;
    GameUI    m_clsGameUI;
    TableMananger m_clsTableMananger;
    int       m_nLevel;
    /// <summary>
    /// Seconds left before the board hides itself; zero or less means no countdown is running.
    /// </summary>
    float     m_fWaitingTime;
    UIImageButton m_clsViewButton;

    /// <summary>
    /// One entry per level, indexed by level number, with 30 entries. The table is static, so the
    /// localized text written into it is shared by every instance and stays after this object is
    /// gone.
    /// </summary>
    public static UnlockData_T[] m_tagUnLockData = new UnlockData_T[]{
                                        new UnlockData_T("？？？？？？",ShowDialogType.Coin),//no Level.0
                                        new UnlockData_T("强化毒液金币2",ShowDialogType.Item),
                                        new UnlockData_T("强化闪电金币2",ShowDialogType.Item),
                                        new UnlockData_T("强化火焰金币2",ShowDialogType.Item),
                                        new UnlockData_T("兑换草莓金币", ShowDialogType.Coin),
                                        new UnlockData_T("强化守护金币2",ShowDialogType.Item),
                                        new UnlockData_T("兑换熊掌金币",ShowDialogType.Coin),
                                        new UnlockData_T("强化双倍金币2",ShowDialogType.Item),
                                        new UnlockData_T("强化毒液金币3",ShowDialogType.Item),
                                        new UnlockData_T("强化闪电金币3、召唤菠萝",ShowDialogType.Npc),
                                        new UnlockData_T("强化火焰金币3",ShowDialogType.Item),
                                        new UnlockData_T("兑换猪头金币", ShowDialogType.Coin),
                                        new UnlockData_T("强化守护金币3",ShowDialogType.Item),
                                        new UnlockData_T("兑换五星金币",ShowDialogType.Coin),
                                        new UnlockData_T("强化双倍金币3",ShowDialogType.Item),
                                        new UnlockData_T("强化毒液金币4",ShowDialogType.Item),
                                        new UnlockData_T("强化闪电金币4",ShowDialogType.Item),
                                        new UnlockData_T("强化火焰金币4",ShowDialogType.Item),
                                        new UnlockData_T("兑换向日葵金币", ShowDialogType.Coin),
                                        new UnlockData_T("强化守护金币4、召唤紫茉莉",ShowDialogType.Npc),
                                        new UnlockData_T("兑换蘑菇金币", ShowDialogType.Coin),
                                        new UnlockData_T("强化双倍金币4",ShowDialogType.Item),
                                        new UnlockData_T("强化毒液金币5",ShowDialogType.Item),
                                        new UnlockData_T("强化闪电金币5",ShowDialogType.Item),
                                        new UnlockData_T("强化火焰金币5",ShowDialogType.Item),
                                        new UnlockData_T("兑换爱心金币", ShowDialogType.Coin),
                                        new UnlockData_T("强化守护金币5",ShowDialogType.Item),
                                        new UnlockData_T("兑换橙子金币", ShowDialogType.Coin),
                                        new UnlockData_T("强化双倍金币5",ShowDialogType.Item),
                                        new UnlockData_T("兑换四叶草金币,召唤仙人球",ShowDialogType.Npc)
                                        };
    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/UnLockBoard/";
        m_clsInfoText = GameObject.Find(m_strBasePath + "Information_Lable").GetComponent<UILabel>();
        // Placeholder only; OnShow replaces it with the composed message.
        m_clsInfoText.text = "解锁达成123...";

        GameObject BtnView = GameObject.Find(m_strBasePath + "Veiw_Button");
        UIEventListener.Get(BtnView).onClick = OnVeiwsButtionClick;
        m_clsViewButton = BtnView.GetComponent<UIImageButton>();

        m_clsGameUI = GameObject.Find("UI Root (2D)/UIRoot/UIPanel").GetComponent<GameUI>();
        // Looked up by absolute scene path, so the intensify panel's table must exist when Awake
        // runs.
        m_clsTableMananger = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/IntensifyPanel/TableListPanel").GetComponent<TableMananger>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Counts down by frame time. The board is hidden once, on the frame when the remaining
        // time first reaches zero, and after that the check above stops further work.
        if(m_fWaitingTime > 0f)
        {
            m_fWaitingTime -= Time.deltaTime;
            if(m_fWaitingTime <= 0f)
            {
                Show(false);
            }
        }
    }
    protected override void OnShow()
    {
        base.OnShow();
        // For example, level 9 gives four spaces, then section 0, '9', section 1, entry 9's text
        // and section 2.
        m_clsInfoText.text = "    " + m_strInfoTextSection[0] + m_nLevel + m_strInfoTextSection[1] + m_tagUnLockData[m_nLevel].strText + m_strInfoTextSection[2];
    }
    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        Lgg.setImageButton(this.m_clsViewButton);

        this.m_strInfoTextSection[0] = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg1]; this.m_strInfoTextSection[1] = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg2]; this.m_strInfoTextSection[2] = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg3];
        // Entry 0 keeps its default text, and every entry keeps its type; only the texts for
        // levels 1 to 29 are localized.
        m_tagUnLockData[1].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv1];
        m_tagUnLockData[2].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv2];
        m_tagUnLockData[3].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv3];
        m_tagUnLockData[4].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv4];
        m_tagUnLockData[5].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv5];
        m_tagUnLockData[6].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv6];
        m_tagUnLockData[7].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv7];
        m_tagUnLockData[8].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv8];
        m_tagUnLockData[9].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv9];
        m_tagUnLockData[10].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv10];
        m_tagUnLockData[11].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv11];
        m_tagUnLockData[12].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv12];
        m_tagUnLockData[13].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv13];
        m_tagUnLockData[14].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv14];
        m_tagUnLockData[15].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv15];
        m_tagUnLockData[16].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv16];
        m_tagUnLockData[17].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv17];
        m_tagUnLockData[18].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv18];
        m_tagUnLockData[19].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv19];
        m_tagUnLockData[20].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv20];
        m_tagUnLockData[21].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv21];
        m_tagUnLockData[22].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv22];
        m_tagUnLockData[23].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv23];
        m_tagUnLockData[24].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv24];
        m_tagUnLockData[25].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv25];
        m_tagUnLockData[26].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv26];
        m_tagUnLockData[27].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv27];
        m_tagUnLockData[28].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv28];
        m_tagUnLockData[29].strText = Lgg.LggA[(int)Lgg.LggID.lv_lock_msg_lv29];
    }
    public void OnPlayerLevelChange(int nLevel)
    {
        // Levels 30 and above show nothing. Each qualifying call restarts the countdown at 3
        // seconds, even if the board is already visible.
        if(nLevel < MAX_UNLOCK_COUNT)
        {
            // Stored before Show(true) because OnShow reads it to build the message.
            this.m_nLevel = nLevel;
            Show(true);
            m_fWaitingTime = MAX_SHOW_DLG_TIME;//启动倒计时
        }
    }
    void OnVeiwsButtionClick(GameObject button)
    {
        this.m_clsGameUI.ShowChildMenu(GameUI.PanleMenuType.Intersify, true);
        // The entry's type picks the tab; for example, level 9 is an Npc entry and opens tab 2.
        // The board then hides straight away instead of waiting for the countdown.
        this.m_clsTableMananger.ActiveChildTab((int)m_tagUnLockData[this.m_nLevel].eType);
        Show(false);
    }
}
