/*
 * Same Android bridge pattern as the MM store, but Init marks the store ready immediately with no
 * Java handshake. A purchase calls the activity's "pay" with only the item id. The paySuccess and
 * payError callbacks write the outcome into the static log string and the debug log before
 * forwarding it to the base result handler.
 */
using UnityEngine;

public class AndriodSM : AndriodShopBase {

    /// <summary>
    /// Holds the text of the latest payment callback; it is static, so one value is shared by every
    /// instance.
    /// </summary>
    public static string log;

    void paySuccess(string str)
    {
        log = "PaySuccess:" + str;
        Debug.Log("PaySuccess:" + str);
        this.OnBuyResult(MSG_Data.BuySucess, str);
    }

    void payError(string str)
    {
        log = "PayError:" + str;
        Debug.Log("PayError:" + str);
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
        m_nPlatformID = (int)NetComment.PlatformID.Andriod_SM;
        // Set without asking the Java side, so after Init, Buy never rejects with IS_NOT_INIT.
        m_bIsInit = true;
    }

    public override void OnInitResult(MSG_Data nCode, string strInfo)
    {
        base.OnInitResult(nCode, strInfo);
    }

    protected override void OnBuy(string strAppleShopItemID, int nMoney)
    {
        base.OnBuy(strAppleShopItemID,nMoney);
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("pay", strAppleShopItemID);
                }
            }
        }
        else
        {
            Debug.Log("AndriodMoBi::OnBuy()");
        }
    }

    public override void OnBuyResult(MSG_Data nCode, string strInfo)
    {
        base.OnBuyResult(nCode, strInfo);
    }
}
