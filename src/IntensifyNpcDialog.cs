/*
 * Purchase dialog that unlocks one summonable NPC. Buying is enabled while that NPC is still
 * closed and the player has at least m_nBuyPrice coins. A purchase marks the NPC open, refreshes
 * the NPC spawn list through the scene's NpcSubstrateCtrl and shows the matching message. The
 * controller is looked up by path in Start, so that scene object must exist when Start runs.
 */
using UnityEngine;

public class IntensifyNpcDialog : IntensifyDialog 
{

    // Use this for initialization
    void Start ()
    {
        m_clsNpcSubstrateCtrl = GameObject.Find("CollisionModles/NpcSubstrate").GetComponent<NpcSubstrateCtrl>();
    }

    protected override bool OnBuyEvent()
    {
        // The open flag is written before UpdateNPCBornList runs, so that refresh already sees the
        // NPC as open.
        GlobalStatistics.SetSummonNPCOpen(m_eNPCType, true);
        m_clsNpcSubstrateCtrl.UpdateNPCBornList();
        ShowMessage();
        return true;
    }

    protected override bool OnIsBuyEnableEvent(bool bLock)
    {
        if(bLock)
        {
            NGUITools.SetActive(m_objUpgradeButtonBG, false);
            return false;
        }

        // The button background is shown only while the NPC is still closed. For example, with a
        // price of 500, exactly 500 coins and a closed NPC, the method returns true.
        if (GlobalStatistics.IsSummonNPCOpen(m_eNPCType))
        {
            NGUITools.SetActive(m_objUpgradeButtonBG, false);
        }
        else
        {
            NGUITools.SetActive(m_objUpgradeButtonBG, true);
        }
        if (!GlobalStatistics.IsSummonNPCOpen(m_eNPCType) && PlayerData.g_tagPlayerData.m_nMyCoins >= this.m_nBuyPrice)
        {
            return true;
        }

        return false;
    }

    public void ShowMessage()
    {
        switch (this.m_eNPCType)
        {
            case GlobalStatistics.SummonNPCType.Sika:
                this.m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_npc_buy_anana]);
                break;
            case GlobalStatistics.SummonNPCType.Buffalo:
                this.m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_npc_buy_jasmine]);
                break;
            case GlobalStatistics.SummonNPCType.Rhinoceros:
                this.m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_npc_buy_cactus]);
                break;
        }
    }


    protected override void OnShow()
    {
        base.OnShow();
    }

    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();
        // Text IDs are offset by m_nID from the first NPC's entries.
        this.m_strItemTitleLable.text = Lgg.LggA[(int)Lgg.LggID.gm_int_npc_title_anana + this.m_nID];
        this.m_strItemInfoLable.text = Lgg.LggA[(int)Lgg.LggID.gm_int_npc_info_anana + this.m_nID];
        this.m_strDlgText = Lgg.LggA[(int)Lgg.LggID.gm_int_npc_dlg_anana + this.m_nID];
        Lgg.setImageButton(this.BuyButton.GetComponent<UIImageButton>());
        Lgg.setSprite(this.m_objUpgradeButtonBG.GetComponent<UISprite>());
    }

    private NpcSubstrateCtrl m_clsNpcSubstrateCtrl;
    public GlobalStatistics.SummonNPCType m_eNPCType;
    public GameObject m_objUpgradeButtonBG;

}
