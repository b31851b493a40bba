/*
 * Converts a set of required items into coins after the player confirms in a shared yes-or-no
 * dialog. The button click opens the dialog and sets m_bWaitingOrder. Update then polls the dialog
 * each frame until it answers yes or no, and only a yes runs the conversion. IsConversionEnable
 * refreshes the item count labels and shows the convert button only while the required items are
 * available.
 */
using UnityEngine;

//*************************************************************************************************
//
// 脚本类实现
//
//*************************************************************************************************
public class ConversionDialog : BaseMenu
{
    public GameObject ConversionButton;
    public UISprite m_clsGrayButton;
    public UILabel m_clsPersonInfoLable;
    YesOrNoDialog m_clsYesOrNoDialog;
    /// <summary>
    /// True from the button click until the dialog answers; while it is set, Update polls the
    /// dialog every frame.
    /// </summary>
    bool m_bWaitingOrder;
    public Coin.ItemType[] m_lstNeedItemList = new Coin.ItemType[3];
    public Coin.ItemType[] ConversioType = new Coin.ItemType[1];
    /// <summary>
    /// Coins granted per conversion; it is also passed as the count for the target item type.
    /// </summary>
    public int ConversionNumber = 10;
    /// <summary>
    /// Offset into the language table for this dialog's texts; it must be set to a real entry
    /// before OnInitLanguageUIData runs.
    /// </summary>
    public int m_nID = -1;

    public string m_strDlgText = "在这里添加提示信息！";
    public UILabel[] m_clsNumLabel = new UILabel[3];
    
    //*************************************************************************************************
    //
    //  函数名称: Awake()
    //  描    述: 自动事件函数, 当本游戏物体被激活一次的执行一次
    //  参    数: 无
    //  返 回 值: 无
    //
    //*************************************************************************************************
    protected ShowMessageText m_clsMessage;
    void Awake()
    {
        m_bWaitingOrder = false;
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/PresentPanel/";

        UIEventListener.Get(ConversionButton).onClick = OnConversion;
        m_clsYesOrNoDialog = GameObject.Find(m_strBasePath + "YesOrNoDialogPanel").GetComponent<YesOrNoDialog>();
        m_clsMessage = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/BoardMsgPos").GetComponent<ShowMessageText>();

    }

    //*************************************************************************************************
    //
    //  函数名称: Start()
    //  描    述: 自动事件函数, 当本游戏物体被创建一次的执行一次
    //  参    数: 无
    //  返 回 值: 无
    //
    //*************************************************************************************************
    void Start()
    {
        
        
    }

    //*************************************************************************************************
    //
    //  函数名称: Update()
    //  描    述: 自动事件函数, 游戏刷新时执行
    //  参    数: 无
    //  返 回 值: 无
    //
    //*************************************************************************************************
    void Update()
    {
        // Any dialog state other than yes or no keeps the flag set, so polling continues until the
        // player answers.
        if (m_bWaitingOrder)
        {
            if (m_clsYesOrNoDialog.GetDlgOrder() == YesOrNoDialog.DialogState.Dlg_Yes)
            {
                Conversion();
                m_bWaitingOrder = false;
            }
            else if (m_clsYesOrNoDialog.GetDlgOrder() == YesOrNoDialog.DialogState.Dlg_No)
            {
                m_bWaitingOrder = false;
            }
        }
    }


    //*************************************************************************************************
    //
    //  函数名称：OnConversion()
    //  描    述：兑换物品
    //  参    数：button 按钮对象
    //  返 回 值：无
    //
    //*************************************************************************************************
    private void OnConversion(GameObject button)
    {
        // Without a dialog found in Awake, the click does nothing.
        if (m_clsYesOrNoDialog)
        {
            m_bWaitingOrder = true;
            m_clsYesOrNoDialog.Show(m_bWaitingOrder);
            m_clsYesOrNoDialog.SetDialogText(m_strDlgText);
        }
    }

    //*************************************************************************************************
    //
    //  函数名称：Conversion()
    //  描    述：兑换物品
    //  参    数：无
    //  返 回 值：无
    //
    //*************************************************************************************************   
    private void Conversion()
    {
        // Availability is checked again at confirm time, since item counts may have changed while
        // the dialog was open.
        if (IsConversionEnable())
        {
            // The target type and coins are processed only when the call on the required list with
            // -1 returns true.
            if(GlobalStatistics.ErgodicItems(m_lstNeedItemList, -1, false))
            {
                GlobalStatistics.ErgodicItems(ConversioType, ConversionNumber, false);
                GlobalClass.UpdateTotalScore(ConversionNumber);
                // Called again after the conversion to refresh the count labels and hide the
                // button if the items have run out.
                IsConversionEnable();

                m_clsMessage.ShowMessage("金币 +" + ConversionNumber);
            }
            
        }
    }
    protected override void OnShow()
    {
        base.OnShow();

        // 给此变量赋为false
        m_bWaitingOrder = false;
    }


    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();

        // The entry is found by adding m_nID to a base ID, so m_nID = 2 selects the entry two
        // places after gm_person_cabbage.
        m_strDlgText = Lgg.LggA[(int)Lgg.LggID.gm_person_cabbage+m_nID];
        m_clsPersonInfoLable.text = Lgg.LggA[(int)Lgg.LggID.gm_person_info_cabbage + m_nID];
        Lgg.setImageButton(ConversionButton.GetComponent<UIImageButton>());

        if (m_clsGrayButton)
        {
            Lgg.setSprite(m_clsGrayButton); // 会根据文本的内容（语言）更改图片
        }
    }

    public bool IsConversionEnable()
    {
        bool bFlag;

        int[] nItemNum = new int[3];
        // The helper fills nItemNum with the count of each required item; its return value decides
        // whether conversion is possible.
        bFlag = GlobalStatistics.ErgodicItemsEx(m_lstNeedItemList, 1, true, ref nItemNum);

        // m_clsNumLabel must not have more than three entries, since nItemNum has only three
        // slots.
        for(int i= 0; i<m_clsNumLabel.Length; i++)
        {
            m_clsNumLabel[i].text = "X" + nItemNum[i];
        }

        // The convert button is hidden, not disabled, when the required items are missing.
        NGUITools.SetActive(ConversionButton, bFlag);

        return bFlag;
    }
    
}
