/*
 * Connects shop purchases to the Android activity's Java methods. Init asks the activity through
 * "isInit", and Buy reaches OnBuy, which calls the activity's "Pay". InitResult, PaySuccess and
 * PayError each take one string and are not called from the C# here, so they act as entry points
 * for messages sent to this object by name. They pass the outcome to the base result handlers. Off
 * Android, Init marks the store ready at once and a purchase only logs.
 */
using UnityEngine;

public class AndriodMM : AndriodShopBase {

    void InitResult(string str)
    {
        // Success is recognized only by an exact match with this fixed text, so any other string,
        // even a close variant, is treated as an init error.
        if (str == "初始化结果：初始化成功")
        {
            this.OnInitResult(MSG_Data.InitSucess, str);
            m_bIsInit = true;
        }
        else
        {
            this.OnInitResult(MSG_Data.InitErro, str);
            m_bIsInit = false;
        }
    }

    void PaySuccess(string str)
    {
        this.OnBuyResult(MSG_Data.BuySucess, str);
    }

    void PayError(string str)
    {
        this.OnBuyResult(MSG_Data.BuyErro, str);
    }

    protected override void OnStart()
    {
        base.OnStart();
        this.Init();
    }

    public override void Init()
    {
        base.Init();
        // The base Update sends this id with the recharge query after a successful purchase.
        m_nPlatformID = (int)NetComment.PlatformID.Andriod_MM;

        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // Only a request: the answer arrives later through InitResult, and until then
                    // m_bIsInit keeps whatever value it already had.
                    jo.Call("isInit");
                }
            }
        }         
        else
        {
            m_bIsInit = true;
        }
    }

    public override void OnInitResult(MSG_Data nCode, string strInfo)
    {
        base.OnInitResult(nCode, strInfo);
    }

    protected override void OnBuy(string strAppleShopItemID, int nMoney)
    {
        base.OnBuy(strAppleShopItemID, nMoney);
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // Sends the item id with a fixed quantity of 1; nMoney is not passed to the
                    // activity and is used only for the later bill-server query.
                    jo.Call("Pay", strAppleShopItemID,1);
                }
            }
        }
        else
        {
            Debug.Log("AndriodMM::OnBuy()");
        }
    }

    public override void OnBuyResult(MSG_Data nCode, string strInfo)
    {
        base.OnBuyResult(nCode, strInfo);
    }
}
