/*
 * Starts and ends the analytics session for the app and quits on Home or Escape. A static state
 * value guards each step. Initialisation runs only from the starting state and starts the session
 * only for the Andriod_SM store build. SetAccount runs unless the state is already SetUserCount,
 * and shutdown runs once. Because the state is static, every instance shares it.
 */
using UnityEngine;

public class TalkingData : MonoBehaviour 
{
    enum TalkingState
    {
        Normal,
        Init,
        SetUserCount,
        Destoy,
    }

    public TalkingData()
    {
    }

    static TalkingState s_eTalkingState = TalkingState.Normal;
	
	void Awake ()
	{
	}
	
	// Use this for initialization
	void Start () 
	{
        InitTalkingData();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//PC调试
        if (Input.GetKeyDown(KeyCode.Home))
		{
			DestroyTalkingData();
			Application.Quit();
		}
		
		//Android系统返回键
        if (Input.GetKey(KeyCode.Escape))			//Android系统返回键
		{
			DestroyTalkingData();
			Application.Quit();
		}
	}

    /// <summary>
    /// 初始化
    /// </summary>
    static void InitTalkingData()
    {
        if (s_eTalkingState == TalkingState.Normal)
        {
            s_eTalkingState = TalkingData.TalkingState.Init;
            TCPClient.AddLog(" 0 InitTalkingData:" + ShopManager.s_ActiveType + "  " + Time.time);
            if (ShopManager.s_ActiveType == ShopManager.PlatformType.Andriod_SM)
            {
                TCPClient.AddLog("1 Init::OnStart ():" + Time.time);
                TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "Andriod_SM");
                TDGAAccount.SetAccount("User01");
            }
        }
    }

    /// <summary>
    /// 初始化完成之后设置用户统计号
    /// </summary>
    public static void SetAccount()
    {
        if (s_eTalkingState != TalkingState.SetUserCount)
        {
            s_eTalkingState = TalkingData.TalkingState.SetUserCount;
            TCPClient.AddLog("1 SetAccount" + TalkingDataGA.GetDeviceId());
            // The account is set twice, first to the analytics device id and then to Unity's
            // device identifier.
            TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
            TDGAAccount.SetAccount(SystemInfo.deviceUniqueIdentifier);
            TCPClient.AddLog("2 SetAccount" + TalkingDataGA.GetDeviceId());
            TCPClient.AddLog("3 SetAccount" + SystemInfo.deviceUniqueIdentifier);
        }
    }
	
	/// <summary>
	/// 程序退出
	/// </summary>
	public static void DestroyTalkingData()
	{
		if (s_eTalkingState != TalkingState.Destoy)
		{
			s_eTalkingState = TalkingData.TalkingState.Destoy;
            TCPClient.AddLog("OnDestory::OnEnd():" + Time.time);
            TalkingDataGA.OnEnd();
		}
	}
	
	void OnDestroy ()
	{
	}
}
