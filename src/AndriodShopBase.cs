/*
 * Base component for Android store adapters. Buy stores the dialog, amount and item, and rejects
 * at once when the shared static init flag is unset. Otherwise, on Android, it calls the
 * subclass's OnBuy. Results come back through OnBuyResult, which answers the active dialog once
 * and then clears it. On success it also stores the bill code and starts a bill-server login.
 * Update then polls each frame until TCPClient reports BillProcess, sends the recharge query once
 * and clears the pending flag. Start and Update forward to the OnStart and OnUpdate hooks for
 * subclasses.
 */
using UnityEngine;

public class AndriodShopBase : MonoBehaviour {

    protected ShopBuyCoinDialog m_clsActiveDialog;
    /// <summary>
    /// True from a successful purchase until Update has sent the recharge query.
    /// </summary>
    bool m_bBuySuccesed;
    protected string m_strBillNumber;
    int m_nCurMoney;
    protected string m_strAppleShopItemID;
    protected int m_nPlatformID;

    /// <summary>
    /// When false, a successful purchase is reported only to the dialog and never forwarded to the
    /// bill server.
    /// </summary>
    bool m_bSendData2BillServer = true;

    public enum MSG_Data
    {
        IS_NOT_INIT,
        InitSucess,
        InitErro,
        BuySucess,
        BuyErro
    }

    /// <summary>
    /// Static, so one init result is shared by every store component, whichever subclass set it.
    /// </summary>
    static protected bool m_bIsInit = false;

    protected bool IsSendData2BillServer()
    {
        return m_bSendData2BillServer;
    }

    protected void SetSendData2BillServerFlag(bool bSend)
    {
        m_bSendData2BillServer = bSend;
    }

    void Start()
    {
        this.OnStart();
    }

    void Update()
    {
        // Both flags must be set. The query then waits, checked each frame, until the TCPClient
        // state reaches BillProcess.
        if (m_bSendData2BillServer && m_bBuySuccesed)
        {
            Debug.Log(TCPClient.GetNetState());
            if (TCPClient.GetNetState() == TCPClient.NET_STATE.BillProcess)
            {
                TCPClient.SEND_QUERY_RECHARGE_RESULT(m_nPlatformID, m_strBillNumber, m_nCurMoney);
                // Cleared after sending so the query goes out once per successful purchase.
                m_bBuySuccesed = false;
            }
        }
        this.OnUpdate();
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnUpdate()
    {
    }

    // 初始化方法
    public virtual void Init()
    {
    }

    public virtual void OnInitResult(MSG_Data nCode, string strInfo)
    {
        switch (nCode)
        {
            case MSG_Data.InitSucess:
                m_bIsInit = true;
                break;
            default:
                m_bIsInit = false;
                break;
        }
    }

    //购买方法
    public void Buy(string strAppleShopItemID, int nMoney, ShopBuyCoinDialog clsShopBuyCoinDialog)
    {
        m_clsActiveDialog = clsShopBuyCoinDialog;
        m_nCurMoney = nMoney;
        m_strAppleShopItemID = strAppleShopItemID;
        Debug.Log("m_nPlatformID:"+m_nPlatformID);
        // If not initialized, fails the given dialog immediately and never reaches OnBuy.
        if (!m_bIsInit)
        {
            this.OnBuyResult(MSG_Data.IS_NOT_INIT, "Recharge API Initialize failed.");
            return;
        }

        // Off Android an initialized Buy does nothing more: the dialog stays stored and gets no
        // result.
        if (Application.platform == RuntimePlatform.Android)
        {
            this.OnBuy(strAppleShopItemID, nMoney);
        }
    }

    protected virtual void OnBuy(string strAppleShopItemID, int nMoney)
    {
    }

    void SendBuyResultToBillSever(string strBillCode)
    {
        // The pending flag is set before the login starts, so Update sends the query as soon as
        // the state reaches BillProcess.
        m_bBuySuccesed = true;
        m_strBillNumber = strBillCode;
        TCPClient.NET_AUTO_LOGIN_BILL_SEVER();
    }

    public virtual void OnBuyResult(MSG_Data nCode, string strInfo)
    {
        switch (nCode)
        {
            case MSG_Data.BuySucess:
                // With no active dialog, a success is dropped and no bill is sent. For example, a
                // second success callback after the first one has already cleared the dialog does
                // nothing.
                if (m_clsActiveDialog)
                {
                    m_clsActiveDialog.NetGetBuyRusult(true, strInfo);
                    m_clsActiveDialog = null;

                    if (m_bSendData2BillServer)
                    {
                        SendBuyResultToBillSever(strInfo);
                    }
                }
                break;
            case MSG_Data.IS_NOT_INIT:
                if (m_clsActiveDialog)
                {
                    m_clsActiveDialog.NetGetBuyRusult(false, strInfo);
                    m_clsActiveDialog = null;
                }
                break;
            case MSG_Data.BuyErro:
                if (m_clsActiveDialog)
                {
                    m_clsActiveDialog.NetGetBuyRusult(false, strInfo);
                    m_clsActiveDialog = null;
                }
                break;
            default:
                if (m_clsActiveDialog)
                {
                    m_clsActiveDialog.NetGetBuyRusult(false, strInfo);
                    m_clsActiveDialog = null;
                }
                break;
        }

    }
}
