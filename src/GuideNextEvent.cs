using UnityEngine;

/// <summary>
/// Asks for the next step when the shared static event matches this object's event.
/// </summary>
public class GuideNextEvent : MonoBehaviour 
{
	public enum nextGuideEvent{
        NoEvent,
        touchScreen, //点击屏幕
        sendCion,//发射第一枚金币
        NPCDie,//npc死亡
        clickGift,//点击了首页的寄送礼物按钮（按钮）
        clickStrengthen,//点击了强化页的寄送礼物按钮（按钮）
        turntableStop,//转盘停下
        clickClose//关闭界面（按钮）
    };
	public nextGuideEvent m_nextGuideEvent;
    public static nextGuideEvent NexGuideEvent = nextGuideEvent.NoEvent;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        // This is checked every frame, so OnNextStep keeps being sent until NexGuideEvent changes.
        if (m_nextGuideEvent == NexGuideEvent)
        {
            SendMessageUpwards("OnNextStep");
        }
	}
}
