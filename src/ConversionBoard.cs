/*
 * Shows a hint board when the player has no coins, but only if the present panel reports an item
 * that can be converted. The board hides itself after a fixed delay, and its button opens the
 * present page through GameUI. OnCoinIsZero starts the timer and Update counts it down each frame.
 */
using UnityEngine;

//*************************************************************************************************
//
// 脚本类实现
//
//*************************************************************************************************
public class ConversionBoard : BaseMenu
{
    UILabel m_clsInfoText;
    GameUI m_clsGameUI;
    int m_nLevel;
    /// <summary>
    /// Seconds the board stays visible after OnCoinIsZero opens it.
    /// </summary>
    const float MAX_SHOW_DLG_TIME = 3;
    float m_fWaitingTime;

    PresentPanle m_clsPresentPanle;
    UIImageButton m_clsUIImageButton;

    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ConversionBoard/";
        m_clsInfoText = GameObject.Find(m_strBasePath + "Information_Lable").GetComponent<UILabel>();
        // This is replaced by the localized hint when OnInitLanguageUIData runs.
        m_clsInfoText.text = "    没有魔法金币？您可以到礼物页面使用道具兑换金币哟！";

        GameObject ConversionButton = GameObject.Find(m_strBasePath + "Conversion_Button");
        UIEventListener.Get(ConversionButton).onClick = OnConversionButtonButtionClick;
        m_clsUIImageButton = ConversionButton.GetComponent<UIImageButton>();

        m_clsGameUI = GameObject.Find("UI Root (2D)/UIRoot/UIPanel").GetComponent<GameUI>();
        m_clsPresentPanle = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/PresentPanel").GetComponent<PresentPanle>();
    }

    void Start()
    {


    }

    void Update()
    {
        // The timer only runs while it is positive. For example, 3 seconds at 60 frames per second
        // reaches zero after about 180 frames, then the board hides and stays hidden.
        if (m_fWaitingTime > 0)
        {
            m_fWaitingTime -= Time.deltaTime;
            if (m_fWaitingTime <= 0)
            {
                this.Show(false);
            }            
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();

        m_clsInfoText.text = "    " + Lgg.LggA[(int)Lgg.LggID.gm_presen_hint_msg];   // 给文本赋值
        Lgg.setImageButton(m_clsUIImageButton);
    }

    /// <summary>
    /// Returns whether the board was shown. If no conversion item exists, nothing is displayed and
    /// false is returned.
    /// </summary>
    public bool OnCoinIsZero()
    {
        if (m_clsPresentPanle.IsExitConversionItem())
        {
            Debug.Log("IsExitConversionItem = TRUE");
            this.Show(true);
            m_fWaitingTime = MAX_SHOW_DLG_TIME;
            return true;
        }
        return false;
    }


    /// <summary>
    /// Switches GameUI to the present page and closes this board without waiting for the timer.
    /// </summary>
    private void OnConversionButtonButtionClick(GameObject button)
    {
        m_clsGameUI.ShowChildMenu(GameUI.PanleMenuType.Present, true);
        Show(false);
    }
}
