/*
 * Runs iOS purchases. Buy records the amount and dialog and, on iPhone, calls the native OCBuy.
 * The results come back by name into recordTransaction, canNotMakePayments, getProductInfoError,
 * failedTransaction and provideProduct, each taking one string and none called from C# here.
 * recordTransaction stores the message as the bill number, starts the bill-server login and
 * reports success to the dialog. Update then sends the recharge query once TCPClient reaches
 * BillProcess.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class AppleShopAPI : MonoBehaviour {

    protected ShopBuyCoinDialog m_clsActiveDialog;
    bool m_bBuySuccesed;
    string m_strBillNumber;
    int m_nCurMoney;

    /// <summary>
    /// "__Internal" binds to native code linked statically into the iOS build.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void OCBuy(string identifier);

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
        }


        if (m_bBuySuccesed)
        {
            Debug.Log(TCPClient.GetNetState());
            if (TCPClient.GetNetState() == TCPClient.NET_STATE.BillProcess)
            {

                // Unlike the Android path, no platform id is sent with this query.
                TCPClient.SEND_QUERY_RECHARGE_RESULT(m_strBillNumber, m_nCurMoney);
                m_bBuySuccesed = false;
            }
        }
    }

    //购买方法
    public void Buy(string strAppleShopItemName, ShopBuyCoinDialog clsShopBuyCoinDialog, int nMoney)
    {
        m_nCurMoney = nMoney;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            OCBuy(strAppleShopItemName);
        }
        m_clsActiveDialog = clsShopBuyCoinDialog;
    }

    public void OnBillServerVerifyResult(int nSuccess, int nErrCode)
    {
        // Zero means success; any other value fails the dialog and shows nErrCode in the message.
        if (nSuccess == 0)
        {
            if (m_clsActiveDialog)
            {
                m_clsActiveDialog.NetGetBuyRusult(true, "交易成功");
                m_clsActiveDialog = null;
            }
        }
        else
        {
            if (m_clsActiveDialog)
            {
                m_clsActiveDialog.NetGetBuyRusult(false, "交易失败，错误码[" + nErrCode + "]");
                m_clsActiveDialog = null;
            }
        }
    }


    /// <summary>
    /// Only drops the dialog reference, without giving it any result.
    /// </summary>
    public void OnBillServerRecodeResult(int nSuccess, int nErrCode)
    {
        if (m_clsActiveDialog)
        {
           m_clsActiveDialog = null;
        }
    }

    void provideProduct(string msg)
    {
        Debug.Log("unity: provideProduct  " + msg);
    }

    void recordTransaction(string msg)
    {
        Debug.Log("unity:" + msg);

        m_bBuySuccesed = true;
        m_strBillNumber = msg;
        TCPClient.NET_AUTO_LOGIN_BILL_SEVER();

        // The dialog is told of success right away, before the bill server has answered; nothing
        // here waits for its verification.
        OnBillServerVerifyResult(0, 0);
    }

    void canNotMakePayments(string msg)
    {
        Debug.Log("unity :canNotMakePayments  " + msg);
        if (m_clsActiveDialog)
        {
            m_clsActiveDialog.NetGetBuyRusult(false, "交易失败，用户账号没有付款权限。");
            m_clsActiveDialog = null;
        }
    }

    void getProductInfoError(string msg)
    {
        Debug.Log("unity : getProductInfoError  " + msg);
        if (m_clsActiveDialog)
        {
            m_clsActiveDialog.NetGetBuyRusult(false, "交易失败，获取产品信息失败。");
            m_clsActiveDialog = null;
        }
    }

    void failedTransaction(string msg)
    {
        Debug.Log("unity: failedTransaction  " + msg);
        if (m_clsActiveDialog)
        {
            m_clsActiveDialog.NetGetBuyRusult(false, "交易失败!");
            m_clsActiveDialog = null;
        }
    }
}
