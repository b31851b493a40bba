/*
 * One milestone marker on the sign-in progress bar. The owning panel compares the player's total
 * sign-in count with m_nLimitDay and calls SetState, which picks the bar background sprite and
 * toggles the finished mark. OnInitLanguageUIData writes the coin reward and the localized
 * day-limit text into the two labels.
 */
using UnityEngine;

public class SignInMilestone : BaseMenu
{
    
    //最大登陆奖励阶段
    public enum MILESTONE_STATE
    {
        UNFINISH = 0, //还没完成此阶段
        FINISH = 1, //此阶段已经完成
        NEX_MILESTONE = 2,  //即将完成此阶段
    };
    public int m_nLimitDay = 100; //总共登陆的天数限制

    public int m_nAwardCoins; //领奖中

    public UILabel AwardCoinText; //领取奖励角币数文字
    public UILabel LimitDayText; //总共登陆的天数限制文字

    public UISprite m_clsBGSprite;  //真个阶段条的背景
    public UISprite m_clsFinishSprite; //当前阶段是否完成的标识

    private MILESTONE_STATE m_eSignInState; //当前签到状态

  
    // Use this for initialization

    void Start () {
   
    }
    

  
	// Update is called once per frame
	void Update () {
        
    }

    //设置当前阶段是否完成阶段
    public void SetState(MILESTONE_STATE eSignIn)
    {
        m_eSignInState = eSignIn;

        // Only the upcoming milestone uses the pressed bar sprite; finished and unfinished ones
        // share the normal sprite and differ only by the finish mark.
        switch (m_eSignInState)
        {
            case MILESTONE_STATE.UNFINISH:
                {
                    m_clsBGSprite.spriteName = "UI_Qiandao_Bar_normal";
                    m_clsFinishSprite.active = false;
                }; break;
            case MILESTONE_STATE.FINISH:
                {
                    m_clsBGSprite.spriteName = "UI_Qiandao_Bar_normal";
                    m_clsFinishSprite.active = true;
                }; break;
            case MILESTONE_STATE.NEX_MILESTONE:
                {
                    m_clsBGSprite.spriteName = "UI_Qiandao_Bar_press";
                    m_clsFinishSprite.active = false;
                }; break;
        }
    }
    //获得当前阶段是否完成阶段
    public MILESTONE_STATE GetState()
    {
        return m_eSignInState;
    }
   


    //初始化多语言UI数据
    public override void OnInitLanguageUIData()
    {
        base.OnInitLanguageUIData();

        // The coin amount is shown with a leading plus, so 30 becomes "+30".
        AwardCoinText.text = "+" + m_nAwardCoins;
        LimitDayText.text = Lgg.LggA[(int)Lgg.LggID.gm_sign_msg4] + m_nLimitDay + Lgg.LggA[(int)Lgg.LggID.gm_sign_msg5];
        //多语言处理图片  
        Lgg.setSprite(m_clsFinishSprite);

    }
}
