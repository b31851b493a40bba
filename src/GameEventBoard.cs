/*
 * Drives a notice board made of three parts: a background animation, a details animation and a
 * text sprite, all looked up by scene path in Start. Each of the three public Enable methods first
 * checks that the background animation is asleep, so only one notice plays at a time and a busy
 * board makes the call return false. Each method then loads frame names and a round count, and
 * calls PlayAnim on the background animation alone. The item type or random-event type it records
 * is read back in OnMoveOut, which notifies ItemEventControler or BaseEventQueue and then clears
 * both records.
 */
using UnityEngine;

public class GameEventBoard : MonoBehaviour {
    
    /// <summary>
    /// Background layer. Its current state is the busy flag tested by every Enable method, and it
    /// is the only animation those methods start.
    /// </summary>
    private UIAnimation m_aniBoard;
    private UIAnimation m_aniDetails;
    /// <summary>
    /// Text layer drawn over the details animation. Every Enable method overwrites its spriteName,
    /// so no text from an earlier notice carries over.
    /// </summary>
    private UISprite m_aniDetailsText;

    /// <summary>
    /// Item type of the notice on the board. OnMoveOut reads it and resets it to Base_Coin;
    /// EnableRandomEvent leaves it unchanged.
    /// </summary>
    private Coin.ItemType m_eItemType;
    /// <summary>
    /// Although public, it is overwritten in Start with the component found at the fixed path, so
    /// any value assigned in the Inspector is replaced.
    /// </summary>
    public ItemEventControler m_clsItemEventControler;
    /// <summary>
    /// Receives OnBoardAnimIsEnd from OnMoveOut when a recorded random event's notice ends.
    /// </summary>
    private BaseEventQueue m_clsBaseEventQueue;
    /// <summary>
    /// Set by EnableRandomEvent and put back to Unknow by OnMoveOut after it has been checked.
    /// </summary>
    private RandomEventBase.EventType m_eRandomEventType = RandomEventBase.EventType.Unknow;

	/// <summary>
	/// Resolves every collaborator by its full hierarchy path. GameObject.Find returns null for a
	/// missing or inactive object, and the chained call then throws, so these names must match the
	/// scene exactly. The Enable methods use these fields and so depend on Start having run first.
	/// </summary>
	void Start () {
        m_aniBoard = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/EventBoard/Board_GB").gameObject.GetComponent<UIAnimation>();
        m_aniDetails = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/EventBoard/BoardDetails").gameObject.GetComponent<UIAnimation>();
        m_aniDetailsText = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/EventBoard/BoardDetails/Board_Text").gameObject.GetComponent<UISprite>();
        m_clsItemEventControler = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/ItemEventControler").GetComponent<ItemEventControler>();
        m_clsBaseEventQueue = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/RandomEventControler").GetComponent<BaseEventQueue>();
	}
	
	void Update () {
	
	}

    public bool EnableEmergencyEffect()
    {
        // A board that is still playing rejects the request with false and changes nothing, so the
        // caller has to try again later.
        if (m_aniBoard.GetCurState() != UIAnimation.AnimState.SLEEP)
            return false;

        // One background frame name repeated for 10 rounds. The details name includes
        // Lgg.ui_prefix, so the asset path it points to varies with that prefix.
        m_aniBoard.SetAnimationNameCount(1);
        m_aniBoard.SetAnimationName(0, "UI_JinjiShijian_Beiban");
        m_aniBoard.SetMaxRoundCount(10);
        m_aniDetails.SetAnimationNameCount(1);
        m_aniDetails.SetAnimationName(0, "Emergency/" + Lgg.ui_prefix + "UI_JinjiShijian");
        m_aniDetailsText.spriteName = "Lihua/lihua0000";
        m_aniBoard.PlayAnim();

        return true;
    }

    /// <summary>
    /// The generic setup (two background frames, 5 rounds, one details name, default text sprite)
    /// runs first because the switch below may replace it. The coin-count types go through
    /// InitCoinEffect, and Bonus and the LuckPool types go through InitMeteorEffect; both swap in a
    /// 9-frame background played once. Types with no case, such as Base_Coin, leave the details
    /// frame name unset by this call.
    /// </summary>
    public bool EnableItemtEffect(Coin.ItemType eType)
    {
        if (m_aniBoard.GetCurState() != UIAnimation.AnimState.SLEEP)
            return false;

        m_aniBoard.SetAnimationNameCount(2);
        m_aniBoard.SetAnimationName(0, "UI_Tips_BG_1_1");
        m_aniBoard.SetAnimationName(1, "UI_Tips_BG_1_2");
        m_aniBoard.SetMaxRoundCount(5);
        m_aniDetails.SetAnimationNameCount(1);
        m_aniDetailsText.spriteName = "Lihua/lihua0000";

        // Recorded before the switch so that OnMoveOut can tell which item's notice has finished.
        // Only the five effect coins trigger a callback there.
        m_eItemType = eType;


        switch (eType)
        {
            case Coin.ItemType.Jewel_Green:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Baoshi_G");
                break;
            case Coin.ItemType.Jewel_Bule:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Baoshi_B");
                break;
            case Coin.ItemType.Jewel_Red:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Baoshi_R");
                break;
            case Coin.ItemType.Rabbit_Ear_Green:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Tuer_G");
                break;
            case Coin.ItemType.Rabbit_Ear_Bule:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Tuer_B");
                break;
            case Coin.ItemType.Rabbit_Ear_Red:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Tuer_R");
                break;
            case Coin.ItemType.Glasses_Green:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Yanjing_G");
                break;
            case Coin.ItemType.Glasses_Bule:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Yanjing_B");
                break;
            case Coin.ItemType.Glasses_Red:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Yanjing_R");
                break;
            case Coin.ItemType.Tortoise_Shell_Green:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Guike_G");
                break;
            case Coin.ItemType.Tortoise_Shell_Bule:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Guike_B");
                break;
            case Coin.ItemType.Tortoise_Shell_Red:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Guike_R");
                break;
            case Coin.ItemType.Peach_Green:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Taozi_G");
                break;
            case Coin.ItemType.Peach_Blue:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Taozi_B");
                break;
            case Coin.ItemType.Peach_Red:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Taozi_R");
                break;
            case Coin.ItemType.Crown_Green:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Huangguan_G");
                break;
            case Coin.ItemType.Crown_Blue:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Huangguan_B");
                break;
            case Coin.ItemType.Crown_Red:
                m_aniDetails.SetAnimationName(0, "UI_Liwu_Huangguan_R");
                break;
            // The coin-count types share one background layout and differ only in the details
            // frame name passed to the helper.
            case Coin.ItemType.Two_Coin:
                InitCoinEffect("UI_Liwu_Jinbihezi_10");
                break;
            case Coin.ItemType.Four_Coin:
                InitCoinEffect("UI_Liwu_Jinbihezi_20");
                break;
            case Coin.ItemType.Six_Coin:
                InitCoinEffect("UI_Liwu_Jinbihezi_30");
                break;
            case Coin.ItemType.Twelve_Coin:
                InitCoinEffect("UI_Liwu_Jinbi_3");
                break;
            // The effect coins also put a title sprite with the Lgg.ui_prefix prefix on the text
            // layer. MakePixelPerfect then resizes the widget to that sprite's own dimensions.
            case Coin.ItemType.Lightning_Coin:
                m_aniDetails.SetAnimationName(0, "UI_Tishi_Shandian");
                m_aniDetailsText.spriteName = Lgg.ui_prefix + "UI_Tishi_Shandian_Title";
                m_aniDetailsText.MakePixelPerfect();
                break;
            case Coin.ItemType.Venom_Coin:
                m_aniDetails.SetAnimationName(0, "UI_Tishi_Duye");
                m_aniDetailsText.spriteName = Lgg.ui_prefix + "UI_Tishi_Duye_Title";
                m_aniDetailsText.MakePixelPerfect();
                break;
            case Coin.ItemType.Fire_Coin:
                m_aniDetails.SetAnimationName(0, "UI_Tishi_Huoyan");
                m_aniDetailsText.spriteName = Lgg.ui_prefix + "UI_Tishi_Huoyan_Title";
                m_aniDetailsText.MakePixelPerfect();
                break;
            case Coin.ItemType.Death_Coin:
                m_aniDetails.SetAnimationName(0, "UI_Tishi_Siwangzhili");
                m_aniDetailsText.spriteName = Lgg.ui_prefix + "UI_Tishi_Siwangzhili_Title";
                m_aniDetailsText.MakePixelPerfect();
                break;
            case Coin.ItemType.Double_Coin:
                m_aniDetails.SetAnimationName(0, "UI_Tishi_Shuangbei");
                m_aniDetailsText.spriteName = Lgg.ui_prefix + "UI_Tishi_Shuangbei_Title";
                m_aniDetailsText.MakePixelPerfect();
                break;
            // Bonus and both LuckPool types share the meteor layout and differ only in the details
            // frame name.
            case Coin.ItemType.Bonus:
                InitMeteorEffect("UI_Liwu_Jinbi_5");
                break;
            case Coin.ItemType.LuckPool_50:
                InitMeteorEffect("UI_Liwu_Jinbi_10");
                break;
            case Coin.ItemType.LuckPool_100:
                InitMeteorEffect("UI_Liwu_Bonus");
                break;
        }

        // Only the background is started here; the details layer keeps the names set above.
        m_aniBoard.PlayAnim();
        return true;
    }

    /// <summary>
    /// Background and details each get two frame names, both holding the same name, and the board
    /// plays for 5 rounds. Details names include the Lgg.ui_prefix path segment, while background
    /// names do not. The text sprite is set to Comm/Kongzhen for every event. An event type with no
    /// case sets no frame names in this call.
    /// </summary>
    public bool EnableRandomEvent(RandomEventBase.EventType eType)
    {
        if (m_aniBoard.GetCurState() != UIAnimation.AnimState.SLEEP)
        {
            Debug.Log("m_aniBoard.GetCurState() == SLEEP");
            return false;
        }

        Debug.Log("m_aniBoard.GetCurState() == " + eType);
        m_aniBoard.SetAnimationNameCount(2);
        m_aniBoard.SetMaxRoundCount(5);
        m_aniDetails.SetAnimationNameCount(2);
        m_aniDetailsText.spriteName = "Comm/Kongzhen";

        // Recorded for OnMoveOut, which hands control back to BaseEventQueue when this value falls
        // in the Lightning..BigHead range.
        m_eRandomEventType = eType;

        string strDetailsPath = "RandomEvent/" + Lgg.ui_prefix;
        switch (eType)
        {
            case RandomEventBase.EventType.Lightning:
                m_aniBoard.SetAnimationName(0, "RandomEvent/UI_Tishi_DaShandian_Beiban");
                m_aniBoard.SetAnimationName(1, "RandomEvent/UI_Tishi_DaShandian_Beiban");
                m_aniDetails.SetAnimationName(0, strDetailsPath + "UI_Tishi_DaShandian");
                m_aniDetails.SetAnimationName(1, strDetailsPath + "UI_Tishi_DaShandian");
                break;
            case RandomEventBase.EventType.Tornado:
                m_aniBoard.SetAnimationName(0, "RandomEvent/UI_Tishi_Longjuanfeng_Beiban");
                m_aniBoard.SetAnimationName(1, "RandomEvent/UI_Tishi_Longjuanfeng_Beiban");
                m_aniDetails.SetAnimationName(0, strDetailsPath + "UI_Tishi_Longjuanfeng");
                m_aniDetails.SetAnimationName(1, strDetailsPath + "UI_Tishi_Longjuanfeng");
                break;
            case RandomEventBase.EventType.Murshroom:
                m_aniBoard.SetAnimationName(0, "RandomEvent/UI_Tishi_XiaoGugu_Beiban");
                m_aniBoard.SetAnimationName(1, "RandomEvent/UI_Tishi_XiaoGugu_Beiban");
                m_aniDetails.SetAnimationName(0, strDetailsPath + "UI_Tishi_XiaoGugu");
                m_aniDetails.SetAnimationName(1, strDetailsPath + "UI_Tishi_XiaoGugu");
                break;
            case RandomEventBase.EventType.Fans:
                m_aniBoard.SetAnimationName(0, "RandomEvent/UI_Tishi_Siyecao_Beiban");
                m_aniBoard.SetAnimationName(1, "RandomEvent/UI_Tishi_Siyecao_Beiban");
                m_aniDetails.SetAnimationName(0, strDetailsPath + "UI_Tishi_Siyecao");
                m_aniDetails.SetAnimationName(1, strDetailsPath + "UI_Tishi_Siyecao");
                break;
            case RandomEventBase.EventType.Brid:
                m_aniBoard.SetAnimationName(0, "RandomEvent/UI_Tishi_XiaoniaoTianjin_Beiban");
                m_aniBoard.SetAnimationName(1, "RandomEvent/UI_Tishi_XiaoniaoTianjin_Beiban");
                m_aniDetails.SetAnimationName(0, strDetailsPath + "UI_Tishi_XiaoniaoTianjin");
                m_aniDetails.SetAnimationName(1, strDetailsPath + "UI_Tishi_XiaoniaoTianjin");
                break;
            case RandomEventBase.EventType.BigHead:
                m_aniBoard.SetAnimationName(0, "RandomEvent/UI_Tishi_DaBenzhu_Beiban");
                m_aniBoard.SetAnimationName(1, "RandomEvent/UI_Tishi_DaBenzhu_Beiban");
                m_aniDetails.SetAnimationName(0, strDetailsPath + "UI_Tishi_DaBenzhu");
                m_aniDetails.SetAnimationName(1, strDetailsPath + "UI_Tishi_DaBenzhu");
                break;
        }

        m_aniBoard.PlayAnim();
        return true;
    }

    /// <summary>
    /// Completion handler for whatever notice is on the board. It calls
    /// ItemEventControler.OnBoardAnimIsEnd only for the Lightning, Venom, Fire, Death and Double
    /// coins; every other item case does nothing. Both recorded types are then reset, so the next
    /// notice is judged only by what its own Enable call records.
    /// </summary>
    void OnMoveOut()
    {
        switch (m_eItemType)
        {
            case Coin.ItemType.Base_Coin:
                break;
            case Coin.ItemType.Jewel_Green:
                break;
            case Coin.ItemType.Jewel_Bule:
                break;
            case Coin.ItemType.Jewel_Red:
                break;
            case Coin.ItemType.Rabbit_Ear_Green:
                break;
            case Coin.ItemType.Rabbit_Ear_Bule:
                break;
            case Coin.ItemType.Rabbit_Ear_Red:
                break;
            case Coin.ItemType.Glasses_Green:
                break;
            case Coin.ItemType.Glasses_Bule:
                break;
            case Coin.ItemType.Glasses_Red:
                break;
            case Coin.ItemType.Tortoise_Shell_Green:
                break;
            case Coin.ItemType.Tortoise_Shell_Bule:
                break;
            case Coin.ItemType.Tortoise_Shell_Red:
                break;
            case Coin.ItemType.Peach_Green:
                break;
            case Coin.ItemType.Peach_Blue:
                break;
            case Coin.ItemType.Peach_Red:
                break;
            case Coin.ItemType.Crown_Green:
                break;
            case Coin.ItemType.Crown_Blue:
                break;
            case Coin.ItemType.Crown_Red:
                break;
            case Coin.ItemType.Lightning_Coin:
                m_clsItemEventControler.OnBoardAnimIsEnd();
                break;
            case Coin.ItemType.Venom_Coin:
                m_clsItemEventControler.OnBoardAnimIsEnd();
                break;
            case Coin.ItemType.Fire_Coin:
                m_clsItemEventControler.OnBoardAnimIsEnd();
                break;
            case Coin.ItemType.Death_Coin:
                m_clsItemEventControler.OnBoardAnimIsEnd();
                break;
            case Coin.ItemType.Double_Coin:
                m_clsItemEventControler.OnBoardAnimIsEnd();
                break;
            case Coin.ItemType.Two_Coin:
                break;
            case Coin.ItemType.Four_Coin:
                break;
            case Coin.ItemType.Six_Coin:
                break;
            case Coin.ItemType.Twelve_Coin:
                break;
            case Coin.ItemType.Twenty_Coin_Box:
                break;
            case Coin.ItemType.Thirty_Coin_Box:
                break;
            case Coin.ItemType.Bonus:
                break;
            case Coin.ItemType.LuckPool_50:
                break;
            case Coin.ItemType.LuckPool_100:
                break;
        }

        // Cleared before the random-event check so that a later emergency or random-event notice
        // cannot trigger the item callback again.
        m_eItemType = Coin.ItemType.Base_Coin;

        switch (m_eRandomEventType)
        {
            case RandomEventBase.EventType.Lightning:
                break;
            case RandomEventBase.EventType.Tornado:
                break;
            case RandomEventBase.EventType.Murshroom:
                break;
            case RandomEventBase.EventType.Fans:
                break;
            case RandomEventBase.EventType.Brid:
                break;
            case RandomEventBase.EventType.BigHead:
                break;
        }

        // This is a range test on the enum's numeric order, not a list of cases. Any event type
        // whose value lies between Lightning and BigHead also triggers OnBoardAnimIsEnd.
        if (m_eRandomEventType >= RandomEventBase.EventType.Lightning && m_eRandomEventType <= RandomEventBase.EventType.BigHead)
        {
            m_clsBaseEventQueue.OnBoardAnimIsEnd();
        }

        // Reset after the callback, so each recorded random event reports its end only once.
        m_eRandomEventType = RandomEventBase.EventType.Unknow;
    }

    /// <summary>
    /// Replaces the background with 9 frame names: Comm/Kongzhen at slots 0 and 8 and Wuxing frames
    /// 0001 to 0007 in slots 1 to 7, played for one round. The name count of 9 must equal the
    /// highest index written, 8, plus one. It must run after the generic setup in
    /// EnableItemtEffect, because it overrides the 2-name, 5-round values set there.
    /// </summary>
    void InitCoinEffect(string InconName)
    {
        m_aniBoard.SetAnimationNameCount(9);
        m_aniBoard.SetAnimationName(0, "Comm/Kongzhen");
        m_aniBoard.SetAnimationName(1, "Wuxing/Wuxing0001");
        m_aniBoard.SetAnimationName(2, "Wuxing/Wuxing0002");
        m_aniBoard.SetAnimationName(3, "Wuxing/Wuxing0003");
        m_aniBoard.SetAnimationName(4, "Wuxing/Wuxing0004");
        m_aniBoard.SetAnimationName(5, "Wuxing/Wuxing0005");
        m_aniBoard.SetAnimationName(6, "Wuxing/Wuxing0006");
        m_aniBoard.SetAnimationName(7, "Wuxing/Wuxing0007");
        m_aniBoard.SetAnimationName(8, "Comm/Kongzhen");
        m_aniBoard.SetMaxRoundCount(1);
        m_aniDetails.SetAnimationName(0, InconName);
        m_aniDetailsText.spriteName = "Comm/Kongzhen";
    }

    /// <summary>
    /// Same layout and order rule as InitCoinEffect, but with Lihua frames 0001 to 0007 in slots 1
    /// to 7. The given name becomes the details frame, and the text layer is set to Comm/Kongzhen.
    /// </summary>
    void InitMeteorEffect(string InconName)
    {
        m_aniBoard.SetAnimationNameCount(9);
        m_aniBoard.SetAnimationName(0, "Comm/Kongzhen");
        m_aniBoard.SetAnimationName(1, "Lihua/lihua0001");
        m_aniBoard.SetAnimationName(2, "Lihua/lihua0002");
        m_aniBoard.SetAnimationName(3, "Lihua/lihua0003");
        m_aniBoard.SetAnimationName(4, "Lihua/lihua0004");
        m_aniBoard.SetAnimationName(5, "Lihua/lihua0005");
        m_aniBoard.SetAnimationName(6, "Lihua/lihua0006");
        m_aniBoard.SetAnimationName(7, "Lihua/lihua0007");
        m_aniBoard.SetAnimationName(8, "Comm/Kongzhen");
        m_aniBoard.SetMaxRoundCount(1);
        m_aniDetails.SetAnimationName(0, InconName);
        m_aniDetailsText.spriteName = "Comm/Kongzhen";
    }
}
