/*
 * Hands login and user-info change replies to the settings panel's user-info component. The
 * overrides call the base handler and keep only the result code. On the next frame, Update
 * forwards that code according to the inherited message type, then clears the type to NO_MESSAGE
 * so each reply is forwarded once.
 */
using UnityEngine;

public class MainMenuNetListeners : NetReciverBase
{
	private UserInfoData		m_clsUserInfoData;
    private int                 m_nResult = -1;

    void Awake()
    {
		
		// The component is found by its full hierarchy path; if the path changes, Find returns
		// null and the next forwarded reply throws.
		m_clsUserInfoData = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/SettingPanel/TableListPanel/S_UserInfoPanel").GetComponent<UserInfoData>();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        switch (m_nNetType)
        {
            case NetComment.GAME_CHANGE_USER_INFO:
                m_clsUserInfoData.ON_RCV_GAME_CHANGE_USER_INFO(m_nResult);
                break;
            case NetComment.GAME_USER_LOGIN:
                m_clsUserInfoData.ON_RECV__GAME_USER_LOGIN(m_nResult);
                break;
        }

        m_nNetType = NO_MESSAGE;
	}

	void OnGUI ()
	{
	}

    /// <summary>
    /// 用户改变信息响应
    /// </summary>
    /// <param name="nNetData"></param>
    public override void RCV_GAME_CHANGE_USER_INFO(tagAckChangeUserInfo nNetData)
    {
        base.RCV_GAME_CHANGE_USER_INFO(nNetData);

        m_nResult = nNetData.nResult;
    }

    /// <summary>
    /// 用户登录请求的响应
    /// </summary>
    /// <param name="nNetData"></param>
    public override void RCV_GAME_USER_LOGIN(tagAckUserLogin nNetData)
    {
        base.RCV_GAME_USER_LOGIN(nNetData);

        m_nResult = nNetData.nResult;
    }
};
