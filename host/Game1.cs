using UnityEngine;
using static Kit;

/// <summary>Scene 1, Game1: the HUD and its panels over the coin-pusher table.</summary>
public static partial class Scenes
{
    static void Game1()
    {
        Global(true, GlobalClass.ScenceName.Game1);
        Language();
        Hud();
        Table();
        Panels();
        Shop();
        RandomEvents();
        SignIn();
        Challenges();
        // the listener hands the bill server's answer to AppleShopAPI on its own object
        Network<GameNetListeners>(MainCamera);
    }

    /// <summary>Digit sprites "Number1".."NumberN": UIScore puts the leading digit in Number1.</summary>
    static UIScore Score(string path, int digits, bool animate = false)
    {
        var score = Add<UIScore>(path);
        score.m_nMaxScoreCount = digits;
        score.m_bAnimScore = animate;
        for (int i = 1; i <= digits; i++) Sprite(path + "/Number" + i, "");
        return score;
    }

    /// <summary>An item template with the body, collider and renderer the table's scripts use.</summary>
    static Coin Item(Coin.ItemType type)
    {
        GameObject go = Prefab("Item_" + type);
        go.tag = "Item";
        go.AddComponent<Rigidbody>();
        go.AddComponent<Collider>();
        go.AddComponent<Renderer>();
        var coin = go.AddComponent<Coin>();
        coin.m_eItemType = type;
        return coin;
    }

    static Coin[] s_items;

    /// <summary>One template per item type, made once per scene.</summary>
    static Coin[] Items()
    {
        if (s_items == null || !s_items[0])
        {
            s_items = new Coin[(int)Coin.ItemType.LuckPool_100 + 1];
            for (int i = 0; i < s_items.Length; i++) s_items[i] = Item((Coin.ItemType)i);
        }
        return s_items;
    }

    static void Hud()
    {
        var ui = Add<GameUI>(Panel);
        Add<AudioEffectManager>(Panel);
        ui.m_clsMyScore = Score(Panel + "/CoinPanel/MyScorePanel", 8);
        ui.m_clsMyLevel = Score(Panel + "/LevelPanel/MyLevelPanel", 2);
        ui.m_clsLevelPercent = Add<UISlider>(Panel + "/LevelPanel/LevelSlider");
        Button(Panel + "/ShootButton", "UI_Shoot");
        Button(Panel + "/PlusButton", "UI_Plus");
        foreach (var name in new[] { "Present", "Intensify", "Shop", "Achievement", "Singin", "Rankings" })
        {
            Button(Panel + "/MenuPanel/" + name + "_Button", "UI_" + name);
        }
        Score(Panel + "/LuckPoolBoard/luckScorePanel", 8, true);
        MessageBoard();

        Board<IntensifyUnLockBoard>("UnLockBoard", "Veiw_Button");

        EventBoard();
        EmergencyPanel();
    }

    /// <summary>The power-up coins and the banners of the event board.</summary>
    static void EventBoard()
    {
        var items = Add<ItemEventControler>(Panel + "/ItemEventControler");
        items.m_UIRoot = Add<BaseMenu>(Panel + "/ItemEventControler/Board");
        items.m_uiLogo = Sprite(Panel + "/ItemEventControler/Board/Logo", "");
        items.m_uiNumber = Label(Panel + "/ItemEventControler/Board/Number");
        // the board's banner (up to nine frames) slides in from the left with its details
        Add<GameEventBoard>(Panel + "/EventBoard");
        var board = Add<UIAnimation>(Panel + "/EventBoard/Board_GB");
        board.m_AnimSprite = Sprite(Panel + "/EventBoard/Board_GB", "");
        board.MAX_ANIM_CLIP = 9;
        board.m_clsChildAnim = Add<UIAnimation>(Panel + "/EventBoard/BoardDetails");
        board.m_clsChildAnim.m_AnimSprite = Sprite(Panel + "/EventBoard/BoardDetails", "");
        board.transform.position = board.m_clsChildAnim.transform.position = new Vector3(-700, 0, 0);
        Sprite(Panel + "/EventBoard/BoardDetails/Board_Text", "");
    }

    /// <summary>A menu that nothing hides at start waits off the screen; its Show moves it in.</summary>
    static void Park(string path)
    {
        Obj(path).GetComponent<BaseMenu>().m_bResetPosX = true;
        Obj(path).transform.localPosition = new Vector3(2000, 0, 0);
    }

    /// <summary>A notice board: its text and its one button.</summary>
    static void Board<T>(string name, string button) where T : BaseMenu
    {
        Add<T>(Panel + "/" + name);
        Label(Panel + "/" + name + "/Information_Lable");
        Button(Panel + "/" + name + "/" + button, "UI_" + button);
    }

    static void Sounds()
    {
        foreach (var name in new[] { "OpenFire", "PocketIn" }) Sound("3DSound/Machine/" + name);
        foreach (var name in new[] { "LuckRound", "CoinRain", "DefendPowerUp", "DefendPowerDown" }) Add<AudioSource>("3DSound/Machine/" + name);
    }

    const string Table3D = "CollisionModles";

    /// <summary>The table; Game1 keeps its coins and machine in its save files.</summary>
    static void Table(bool game1 = true)
    {
        Sounds();
        Coin[] items = Items();
        if (game1)
        {
            Add<ScenceRecorder>("ItemsRoot").m_lstCoinItemTemplate = items;
            Obj("ItemsRoot").GetComponent<ScenceRecorder>().m_AwardTexture = new Texture[items.Length];
            Add<MachineRecorder>("MachineRecorder");
        }
        Obj("ItemsRoot");

        Score("ShowModles/AS_Mogufang_1/AS_Caijinchi_1/luckScorePanel", 8, true);

        // the launcher swings and fires the active bullet design
        const string launcher = Table3D + "/AIPitchingMachineRoot/AIPitchingMachine";
        Add<PitchingMachineCtrl>(launcher).gameObject.AddComponent<Renderer>();
        var fire = Add<OpenFire>(launcher + "/FirePoint");
        fire.FirePoint = fire.transform;
        for (int i = 0; i < fire.Bullet.Length; i++) fire.Bullet[i] = items[0].rigidbody;
        if (game1) Obj(Panel).GetComponent<GameUI>().m_clsOpenFire = fire;

        // the pusher and its five bonus lamps
        var pusher = Add<PushMachine>(Table3D + "/PushMachine");
        pusher.gameObject.AddComponent<Rigidbody>();
        pusher.transform.position = new Vector3(0, 0, 1.4f);
        Add<BounsLightCtrl>(Table3D + "/PushMachine/BounsLight");
        for (int i = 1; i <= 5; i++)
        {
            Add<LightControl>(Table3D + "/PushMachine/BounsLight/Light" + i).gameObject.AddComponent<Renderer>();
        }

        // the pockets: left, centre and right pay, the return pocket puts items back on the table
        foreach (var name in new[] { "AILeftPocke", "AICenterPocket", "AIRightPocke" })
        {
            var pocket = Add<PocketEvent>(Table3D + "/Pockets/" + name);
            if (name == "AICenterPocket") pocket.m_nPower = 2;
            pocket.gameObject.AddComponent<Collider>();
            for (int i = 0; i < pocket.m_lstGetCoinEffect.Length; i++) pocket.m_lstGetCoinEffect[i] = Prefab("GetCoinEffect" + i);
        }

        Obj(Table3D + "/AICoinFistBronPoint").transform.position = new Vector3(-0.75f, 0.2f, 0.9f);
        if (game1)
        {
            Add<NPCPuppetFactroy>(Table3D + "/NPCTimerEvent").m_lstNpcPuppet = new NpcPuppet[0];
            Add<NPCEventRecorder>(Table3D + "/NPCTimerEvent");
            Add<FinishingLineEvent>(Table3D + "/NPCTimerEvent/FinishingLine").gameObject.AddComponent<Renderer>();
            Puppets();
        }
        // the guardian barrier waits under the table (y = -0.37) until a death coin raises it
        var power = Add<DeathPower>(Table3D + "/DeathPower");
        power.gameObject.AddComponent<Rigidbody>();
        for (int i = 0; i < power.m_clsChildObject.Length; i++) 
        {
            power.m_clsChildObject[i] = Add<Rigidbody>(Table3D + "/DeathPower/Barrier" + i);
            power.m_clsChildObject[i].gameObject.AddComponent<Collider>();
        }
        power.transform.position = new Vector3(0, -0.37f, -0.2f);

        // the luck wheel: its award templates, the coin grid's first point and the coin rain
        var wheel = Add<LuckRounderMachine>("ShowModles/AS_LuckRounderMatchine");
        wheel.m_FirstBorinPoint = Obj(Table3D + "/AICoinFistBronPoint").transform;
        // items 0-4 are the power-up coins, 8 the grid's coin, 9 the bonus
        for (int i = 0; i < wheel.m_ItemAwardObj.Length; i++) wheel.m_ItemAwardObj[i] = items[0].gameObject;
        for (int i = 0; i <= 4; i++) wheel.m_ItemAwardObj[i] = items[(int)Coin.ItemType.Lightning_Coin + i].gameObject;
        wheel.m_ItemAwardObj[9] = items[(int)Coin.ItemType.Bonus].gameObject;
        wheel.m_AwardBornPoint = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            wheel.m_AwardBornPoint[i] = Obj(Table3D + "/AwardBornPoint" + i).transform;
            wheel.m_AwardBornPoint[i].position = new Vector3(-0.5f + 0.5f * i, 0.5f, 0.6f);
        }
        var rain = Add<CoinRain>(Table3D + "/CoinPoolRainPoint/Moveroot");
        rain.m_objCoin = items[0];
        rain.transform.position = new Vector3(-0.75f, 1, 0.6f);
        Add<MyMath>("MyMath");
        Monsters(items);

        // the return pocket puts an item back on the table at the anchor of the band it fell in
        var back = Add<ReturnPocket>(Table3D + "/Pockets/AIReturnPocket");
        back.gameObject.AddComponent<Collider>();
        back.m_clsAttackResultDetection = Obj(Table3D + "/AttackResultDetection").GetComponent<AttackResultDetection>();
        back.CoinBronPoint = new Transform[5];
        for (int i = 0; i < 5; i++)
        {
            back.CoinBronPoint[i] = Obj(Table3D + "/CoinBronPoint" + i).transform;
            back.CoinBronPoint[i].position = new Vector3(-1 + 0.5f * i, 0.2f, 0.9f);
        }

        // the table board shakes when the pig head lands; its pads lift the coins on them
        var table = Add<EarthdinManager>(Table3D + "/TableBoard");
        table.gameObject.AddComponent<Rigidbody>();
        table.gameObject.AddComponent<Collider>();
        for (int i = 1; i <= 3; i++) Add<Earthdin>(Table3D + "/TableBoard/Earthdin" + i).gameObject.AddComponent<Collider>();
    }
}
