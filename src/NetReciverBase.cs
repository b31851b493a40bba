/*
 * Base receiver with one virtual handler per server message. Each default handler only records the
 * message's header.wType in m_nNetType, so an override should call base to keep that field
 * current. The two UI hooks set m_nClientType to TIME_OUT or DISCONNECT. Nothing here resets
 * either field to its no-message value.
 */
using UnityEngine;

public class NetReciverBase : MonoBehaviour
{
    /// <summary>
    /// -1 until a message arrives; after any handler it holds the last header.wType.
    /// </summary>
    protected int m_nNetType = NO_MESSAGE;
    /// <summary>
    /// Starts as NO_MESSAGE, the first enum member, until a UI hook sets it.
    /// </summary>
    protected NetReciverBase.CLIENT_NET_STATE m_nClientType;
    /// <summary>
    /// This -1 constant is what unqualified NO_MESSAGE means in this class;
    /// CLIENT_NET_STATE.NO_MESSAGE is the enum's 0.
    /// </summary>
    protected const int NO_MESSAGE = -1;
    public enum CLIENT_NET_STATE
    {
        NO_MESSAGE,
        TIME_OUT,
        DISCONNECT,
    }
    public virtual void RCV_LOGIN_USER_QUERY_GAME_SERVER_POS(tagAckLoginUserQueryGameServerPos nNetData)
	{
        m_nNetType = nNetData.header.wType;
    }

    /// <summary>
    /// Takes the heartbeat request struct, not an ack, but records its type the same way.
    /// </summary>
    public virtual void RCV_GAME_HEART_BEAT(tagReqHeartBeat nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_USER_LOGIN(tagAckUserLogin nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }
    public virtual void RCV_GAME_CHANGE_USER_INFO(tagAckChangeUserInfo nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_USER_CHECK_IN(tagAckUserCheckIn nNetData)
    {
        m_nNetType = nNetData.header.wType;
        // The only default handler that also writes to the log.
        Debug.Log("Base:RCV_GAME_USER_CHECK_IN");
    }

    public virtual void RCV_GAME_QUERY_USER_THIS_WEEK_RANK(tagAckQueryUserThisWeekRank nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_QUERY_THIS_WEEK_RANK_LIST(tagAckQueryThisWeekRankList nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_QUERY_USER_LAST_WEEK_RANK(tagAckQueryUserLastWeekRank nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_QUERY_LAST_WEEK_TOP_RANK_LIST(tagAckQueryLastWeekTopRankList nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_QUERY_USER_CHALLENGE_PROFIT(tagAckQueryUserChallengeProfit nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_CHALLENGE(tagAckChallenge nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_CHALLENGE_RESULT(tagAckChallengeResult nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_ACCEPT_CHALLENGE(tagAckAcceptChallenge nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_ACCEPT_CHALLENGE_RESULT(tagAckAcceptChallengeResult nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void RCV_GAME_ACCEPT_RECHARGE_RESULT(tagAckRechargeResult nNetData)
    {
        m_nNetType = nNetData.header.wType;
    }

    public virtual void ON_UI_CONNET_TEST_TIME_OUT()
    {
        m_nClientType = NetReciverBase.CLIENT_NET_STATE.TIME_OUT;
    }
    public virtual void ON_UI_DISCONNECT()
    {
        m_nClientType = NetReciverBase.CLIENT_NET_STATE.DISCONNECT;
    }
}
