/*
 * Runs the on-screen panel for a timed puppet event: an icon, a countdown label and a detail
 * dialog that states the time limit and the coin award. The static table holds one row per puppet
 * type with its time limit in seconds, display name and award, and NPCPuppetFactroy reads it
 * through GetIndexByType. Start finds the UI widgets by scene path and then hides the child panel.
 * OnInitLanguageUIData replaces the default names and text pieces with localized strings. A
 * running NpcPuppet drives the panel through Enable, SetIcon and SetCurTime.
 */
using UnityEngine;

public class EmergencyEventControler : BaseMenu
{
    /// <summary>
    /// One table row. nMaxLimiteTime is counted in seconds, as the dialog text shows. Because this
    /// is a struct, the table's rows can only be changed in place through the array index, as
    /// OnInitLanguageUIData does; changing a copied local would leave the table as it was.
    /// </summary>
    public struct EventDetailInfo_T
    {
        public NPC_ICON_TYPE eType;
        public int nMaxLimiteTime;
        public string strNPCPuppetName;
        public int nAwardCoin;

        public EventDetailInfo_T(NPC_ICON_TYPE type, int MaxLimiteTime, string NPCPuppetName, int AwardCoin)
        {
            eType = type;
            nMaxLimiteTime = MaxLimiteTime;
            strNPCPuppetName = NPCPuppetName;
            nAwardCoin = AwardCoin;
        }
    }

    public enum NPC_ICON_TYPE
    {
        Anana = 0,
        Cabbage = 1,
        Cactus = 2,
        Callalily = 3,
        Clover = 4,
        Corpse = 5,
        Jasmine = 6,
        Mushroom = 7,
        Radishi = 8,
    }

    private const int MaxNpcType = 9;

    /// <summary>
    /// Rows are not in enum order. Anana has value 0 but sits in row 6, so find rows with
    /// GetIndexByType and never by casting the enum. Time limits fall from 60 to 20 in steps of 5
    /// while awards rise from 8 to 16. The table is static, so every instance shares it and the
    /// localized names written into it.
    /// </summary>
    static public EventDetailInfo_T[] m_lstEventDetailInfo = new EventDetailInfo_T[]
    {
        new EventDetailInfo_T(NPC_ICON_TYPE.Cabbage, 60, "紫甘蓝", 8),
        new EventDetailInfo_T(NPC_ICON_TYPE.Clover, 55, "五叶草", 8),
        new EventDetailInfo_T(NPC_ICON_TYPE.Mushroom, 50, "蘑菇  ", 8),
        new EventDetailInfo_T(NPC_ICON_TYPE.Radishi, 45, "白萝卜", 10),
        new EventDetailInfo_T(NPC_ICON_TYPE.Callalily, 40, "马蹄莲", 10),
        new EventDetailInfo_T(NPC_ICON_TYPE.Corpse, 35, "食人花", 13),
        new EventDetailInfo_T(NPC_ICON_TYPE.Anana, 30, "菠萝  ", 13),
        new EventDetailInfo_T(NPC_ICON_TYPE.Jasmine, 25, "紫茉莉", 13),
        new EventDetailInfo_T(NPC_ICON_TYPE.Cactus, 20, "仙人球", 16),
    };


    private UILabel m_TimeTxt = null;
    private UISprite m_clsNpcIcon = null;

    private BaseMenu m_clsChildPanle = null;

    private string m_strMissionText = "秒内获得一个";
    private string m_strAwardText1 = "奖励：";
    private string m_strAwardText2 = "个金币";

    private EmergencyDialog m_clsEmergencyDialog = null;

    private UIImageButton m_clsGBButton = null;

    private NPC_ICON_TYPE m_eNpcIconType = NPC_ICON_TYPE.Anana;

    //==================================================================
    void Start()
    {
        // Every GameObject.Find below builds its path from this base, so it must be set before
        // those lookups.
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/EmergencyEventControler/";
        
        m_clsNpcIcon = GameObject.Find(m_strBasePath + "EmergencyPanle/IconPanel/ItemCoin").GetComponent<UISprite>();
        m_TimeTxt = GameObject.Find(m_strBasePath + "EmergencyPanle/Label_Number").GetComponent<UILabel>();
        m_clsChildPanle = GameObject.Find(m_strBasePath + "EmergencyPanle").GetComponent<BaseMenu>();

        GameObject objGB = GameObject.Find(m_strBasePath + "EmergencyPanle/Show_Detial_Button");
        UIEventListener.Get(objGB).onClick = OnDeTialInfoButtonDown;
        m_clsGBButton = objGB.GetComponent<UIImageButton>();

        // The menu itself is shown, but its child panel stays hidden until a puppet calls
        // Enable(true).
        Show(true);
        m_clsChildPanle.Show(false);

        m_clsEmergencyDialog = GameObject.Find(m_strBasePath + "InfomationDialog").GetComponent<EmergencyDialog>();
    }

    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();

        // These indexes are hard-coded to the table's row order. If the table is reordered, these
        // lines must change with it, or names will land on the wrong rows.
        m_lstEventDetailInfo[0].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_cabbage];
        m_lstEventDetailInfo[1].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_clover];
        m_lstEventDetailInfo[2].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_mushroom];
        m_lstEventDetailInfo[3].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_radish];
        m_lstEventDetailInfo[4].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_callalily];
        m_lstEventDetailInfo[5].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_corpse];
        m_lstEventDetailInfo[6].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_anana];
        m_lstEventDetailInfo[7].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_jasmine];
        m_lstEventDetailInfo[8].strNPCPuppetName = Lgg.LggA[(int)Lgg.LggID.npc_type_cactus];

        m_strMissionText = Lgg.LggA[(int)Lgg.LggID.em_dlg_msg1];
        m_strAwardText1 = Lgg.LggA[(int)Lgg.LggID.em_dlg_msg2];
        m_strAwardText2 = Lgg.LggA[(int)Lgg.LggID.em_dlg_msg3];

        Lgg.setImageButton(m_clsGBButton);
    }

    void Update()
    {
    }

    void OnDeTialInfoButtonDown(GameObject Button)
    {
        m_clsEmergencyDialog.Show(true);
    }

    /// <summary>
    /// Receives text that NpcEventTimer.SetTime has already formatted, for example "1:05".
    /// </summary>
    public void SetCurTime(string strTime)
    {
        m_TimeTxt.text = strTime;
    }

    /// <summary>
    /// Fills the dialog text first and then chooses the sprite. A value outside the enum matches no
    /// case and keeps the current sprite.
    /// </summary>
    public void SetIcon(NPC_ICON_TYPE eType)
    {
        InitDetailDialogInfo(eType);

        switch (eType)
        {
            case NPC_ICON_TYPE.Anana:
                m_clsNpcIcon.spriteName = "UI_Jinji_Boluo"; 
                break;
            case NPC_ICON_TYPE.Cabbage:
                m_clsNpcIcon.spriteName = "UI_Jinji_Ziganlan"; 
                break;
            case NPC_ICON_TYPE.Cactus:
                m_clsNpcIcon.spriteName = "UI_Jinji_Xianrenqiu"; 
                break;
            case NPC_ICON_TYPE.Callalily:
                m_clsNpcIcon.spriteName = "UI_Jinji_Matilian"; 
                break;
            case NPC_ICON_TYPE.Clover:
                m_clsNpcIcon.spriteName = "UI_Jinji_Wuyecao"; 
                break;
            case NPC_ICON_TYPE.Corpse:
                m_clsNpcIcon.spriteName = "UI_Jinji_Shirenhua"; 
                break;
            case NPC_ICON_TYPE.Jasmine:
                m_clsNpcIcon.spriteName = "UI_Jinji_Molihua"; 
                break;
            case NPC_ICON_TYPE.Mushroom:
                m_clsNpcIcon.spriteName = "UI_Jinji_Mogu"; 
                break;
            case NPC_ICON_TYPE.Radishi:
                m_clsNpcIcon.spriteName = "UI_Jinji_Luobo"; 
                break; 
        }

        // Resizes the widget to the native size of the sprite just chosen.
        m_clsNpcIcon.MakePixelPerfect();
    }

    public void Enable(bool bEnable)
    {
        m_clsChildPanle.Show(bEnable);
    }

    /// <summary>
    /// Returns false and leaves the dialog unchanged when the type has no row. SetIcon ignores the
    /// result.
    /// </summary>
    private bool InitDetailDialogInfo(NPC_ICON_TYPE eType)
    {
        int nIndex = GetIndexByType(eType);
        
        if (nIndex >= 0)
        {
            // The "UK_" layout puts the time after the name. The other layout puts it first and
            // ends with "!". For the Clover row the first gives mission text + name + " in 55
            // seconds" and the second gives "55" + mission text + name + "!". Both give the award
            // line as award text + 8 + coin text. [FFFF00] and [-] are NGUI color markup that turn
            // the name yellow.
            if (Lgg.ui_prefix=="UK_")
            {
                m_clsEmergencyDialog.SetInformation(string.Empty + m_strMissionText + "[FFFF00]" + m_lstEventDetailInfo[nIndex].strNPCPuppetName + "[-]" + " in " + m_lstEventDetailInfo[nIndex].nMaxLimiteTime + " seconds",
                    m_strAwardText1 + m_lstEventDetailInfo[nIndex].nAwardCoin + m_strAwardText2);
            }
            else
            {
                m_clsEmergencyDialog.SetInformation(string.Empty + m_lstEventDetailInfo[nIndex].nMaxLimiteTime + m_strMissionText + "[FFFF00]" + m_lstEventDetailInfo[nIndex].strNPCPuppetName + "[-]" + "!",
                m_strAwardText1 + m_lstEventDetailInfo[nIndex].nAwardCoin + m_strAwardText2);
            }

            return true;
        }
         return false;
    }

    /// <summary>
    /// Maps a type to its row index. It returns -1 when no row matches, and
    /// callers that index the table with the result must handle that case.
    /// </summary>
    public static int GetIndexByType(NPC_ICON_TYPE eType)
    {
        // Linear search over the shared table, where the first matching row wins.
        for (int i = 0; i < m_lstEventDetailInfo.Length; ++i)
        {
            if (m_lstEventDetailInfo[i].eType == eType)
            {
                return i;
            }
        }

        return -1;
    }
}
