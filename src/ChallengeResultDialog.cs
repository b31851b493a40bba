using UnityEngine;

//*************************************************************************************************
//
// 脚本类实现
//
//*************************************************************************************************
public class ChallengeResultDialog : BaseMenu
{
    
    UILabel m_clsResultInfo;
    UIImageButton m_clsYesButton;       //关闭对话框按钮


    //*************************************************************************************************
    //
    //  函数名称: Awake()
    //  描    述: 自动事件函数, 当本游戏物体被激活一次的执行一次
    //  参    数: 无
    //  返 回 值: 无
    //
    //*************************************************************************************************
    void Awake()
    {
        // Dialog that shows a duel result and returns to the game scene when closed.
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/ResultDialog/";
        m_clsResultInfo = GameObject.Find(m_strBasePath + "ResultText").GetComponent<UILabel>();
        GameObject YesButton = GameObject.Find(m_strBasePath + "Yes_Button");
        // The close handler is bound here, so the button does nothing if Awake has not run.
        UIEventListener.Get(YesButton).onClick = OnCloseButton;
        m_clsYesButton = YesButton.GetComponent<UIImageButton>();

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


    }

    //*************************************************************************************************
    //
    //  函数名称: SetText()
    //  描    述: 设置结果文本信息
    //  参    数: strText: 结果的提示文本
    //  返 回 值: 无
    //
    //*************************************************************************************************
    public void SetText(string strText)
    {
        m_clsResultInfo.text = strText;
    }

    //*************************************************************************************************
    //
    //  函数名称：OnCloseButton()
    //  描    述：按下关闭按钮的执行, 返回游戏场景
    //  参    数：button 按钮对象
    //  返 回 值：无
    //
    //*************************************************************************************************
    private void OnCloseButton(GameObject button)
    {
        Show(false);
        GlobalClass.NextScence(GlobalClass.ScenceName.Game1);

    }

    //*************************************************************************************************
    //
    //  函数名称：OnInitLanguageUIData()
    //  描    述：初始化当前的界面显示UI
    //  参    数：无
    //  返 回 值：无
    //
    //*************************************************************************************************
    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();

        Lgg.setImageButton(m_clsYesButton); 
    }
}
