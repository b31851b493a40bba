/*
 * Upgrade dialog for one coin item type: the item's level comes from GlobalStatistics, the price
 * of the next upgrade comes from a per-level table, the title shows the target level, and a
 * purchase writes the next level back. Start and OnIsBuyEnableEvent refresh m_nCurLevel through
 * the out parameter. OnBuyEvent uses that cached value to get the next level and its m_nLevelLock.
 */
using UnityEngine;

public class IntensifyItemDialog : IntensifyDialog
{
    public UILabel m_LableTitleText;
    public Coin.ItemType m_eItemType;
    public UISprite m_clsBGUISprite;
    /// <summary>
    /// Entry n is the price charged at level n, when the title shows 'LV(n+1)'.
    /// </summary>
    public int[]    m_lsLevelPriceList = new int[6];
    public int[]    m_lsLevelLockList = new int[6];
    int             m_nCurLevel = -1;
    string         m_strTitleText = string.Empty;
    // Use this for initialization
    void Start()
    {
        m_strTitleText = m_LableTitleText.text;
        
        GlobalStatistics.IsItemCanUpgrad(m_eItemType, out m_nCurLevel);
        if (m_nCurLevel < m_lsLevelLockList.Length)
        {
            m_nLevelLock = m_lsLevelLockList[m_nCurLevel];
        }
        else
        {
            m_nLevelLock = 9999;
        }
    }

    protected override bool OnBuyEvent()
    {
        ShowMessage();
        // Uses the level cached by the last refresh. For example, level 5 stores 6, and since 6 is
        // not below the array length 6, the lock becomes 9999.
        GlobalStatistics.SetItemCanUpgrad(m_eItemType, m_nCurLevel + 1);

        if (m_nCurLevel + 1 < m_lsLevelLockList.Length)
        {
            m_nLevelLock = m_lsLevelLockList[m_nCurLevel + 1];
        }
        else
        {
            m_nLevelLock = 9999;
        }

        return true;
    }
    protected override bool OnIsBuyEnableEvent(bool bLock)
    {
        bool bResult = GlobalStatistics.IsItemCanUpgrad(m_eItemType, out m_nCurLevel);
        string strUpgradeLevelPrefix;

        if (bResult)
        {
            NGUITools.SetActive(m_clsBGUISprite.gameObject, true);
            strUpgradeLevelPrefix = " LV" + (m_nCurLevel + 1).ToString();
            // For example, at level 2 with a table entry of 300, having 300 or more coins enables
            // buying, and the title gets ' LV3'.
            if (PlayerData.g_tagPlayerData.m_nMyCoins >= m_lsLevelPriceList[m_nCurLevel])
            {
                bResult = true;
            }
            else
            {
                bResult = false;
            }
            m_nBuyPrice = m_lsLevelPriceList[m_nCurLevel];
        }
        else
        {
            //禁用升级面板
            NGUITools.SetActive(m_clsBGUISprite.gameObject,false);
            strUpgradeLevelPrefix = " LV Max";
            bResult = false;
            m_nBuyPrice = 0;
        }

        m_strPriceText.text = m_nBuyPrice.ToString();
        // Rebuilding from the cached base title on each call stops suffixes from piling up ('Title
        // LV3', not 'Title LV2 LV3'); an empty cache leaves the label alone.
        if (m_strTitleText.Length > 0)
        {
            //防止切换多国语言 导致 LV数字变化。
            m_LableTitleText.text = m_strTitleText + strUpgradeLevelPrefix;
        }
        m_clsBGUISprite.MakePixelPerfect();
        // The sprite's final active state depends only on bLock, and a locked dialog never allows
        // buying.
        if (bLock)
        {
            NGUITools.SetActive(m_clsBGUISprite.gameObject, false);
            bResult = false;
        }
        else
        {
            NGUITools.SetActive(m_clsBGUISprite.gameObject, true);
        }
        return bResult;
    }
    public void ShowMessage()
    {
        switch (m_eItemType)
        {
            case Coin.ItemType.Venom_Coin:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_item_result_venom]);
                break;
            case Coin.ItemType.Lightning_Coin:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_item_result_lightning]);
                break;
            case Coin.ItemType.Fire_Coin:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_item_result_flaming]);
                break;
            case Coin.ItemType.Death_Coin:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_item_result_guardian]);
                break;
            case Coin.ItemType.Double_Coin:
                m_clsMessage.ShowMessage(Lgg.LggA[(int)Lgg.LggID.gm_int_item_result_double]);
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
        Debug.Log("IntensifyItemDialog.OnShow ");

        // IDs are the venom entry plus m_nID, so each item's title, info and dialog texts sit at
        // the same offset from their venom entries. Resetting m_strTitleText lets the next refresh
        // add the level suffix to the newly loaded language text.
        string tex = Lgg.LggA[(int)Lgg.LggID.gm_int_item_title_venom + m_nID]; m_strItemTitleLable.text = tex;
        m_LableTitleText.text = tex; m_strTitleText = tex;
        m_strItemInfoLable.text = Lgg.LggA[(int)Lgg.LggID.gm_int_item_info_venom + m_nID];
        m_strDlgText = Lgg.LggA[(int)Lgg.LggID.gm_int_item_dlg_venom + m_nID];
        Lgg.setImageButton(BuyButton.GetComponent<UIImageButton>());
        Lgg.setSprite(m_clsBGUISprite);
    }
}
