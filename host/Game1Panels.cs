/*
 * Builds Game1's menu panels: the conversion board, the present shop, the upgrade panel with coin,
 * power-up and monster tabs, and the achievement list with its info dialog and pop-up. It also
 * adds the statistics and share scripts and parks the settings panel. Entries are set up from
 * static tables of prices and unlock levels, indexed by the entry's position. Shared helpers
 * (YesOrNo, CloseAndLogo, Upgrade) give every entry the same child paths. Each panel's script is
 * added before its children's buttons and labels.
 */
using UnityEngine;
using static Kit;

/// <summary>Game1's panels: presents, out of coins, upgrades, achievements, settings and share.</summary>
public static partial class Scenes
{
    static void Panels()
    {
        // The board gets its Information_Lable and one button, whose sprite is
        // "UI_Conversion_Button".
        Board<ConversionBoard>("ConversionBoard", "Conversion_Button");
        PresentPanel();
        IntensifyPanel();
        AchievementPanel();
        Add<GlobalStatistics>("GlobalClass");
        Add<ShareTalent>("UI Root (2D)/Camera/ShareSuite");
        // The AudioSource is added only when the object has none, so a second source is not
        // stacked on it.
        if (!Obj("UI Root (2D)/Camera/MenuBlackSound").GetComponent<AudioSource>()) Add<AudioSource>("UI Root (2D)/Camera/MenuBlackSound");
        // the settings panel as in the main menu; no Game1 script opens or hides it, so it waits off the screen
        SettingPanel();
        Park(Panel + "/SettingPanel");
    }

    /// <summary>The confirmation that a panel's entries share: its script reads RootDir (the inspector's).</summary>
    static YesOrNoDialog YesOrNo(string panel)
    {
        string root = panel + "/YesOrNoDialogPanel";
        var dialog = Add<YesOrNoDialog>(root);
        // RootDir is the dialog's own path with a trailing slash, for the present panel Panel +
        // "/PresentPanel/YesOrNoDialogPanel/".
        dialog.RootDir = root + "/";
        Label(root + "/TitleText");
        Label(root + "/YesOrNoText");
        Button(root + "/Close_Button", "UI_Close");
        Button(root + "/Cancel_Button", "UI_Cancel");
        Button(root + "/Yes_Button", "UI_Yes");
        return dialog;
    }

    /// <summary>A panel's close button and its logo.</summary>
    static void CloseAndLogo(string panel)
    {
        Button(panel + "/Close_Button", "UI_Close");
        Sprite(panel + "/Logo", "UI_Logo");
    }

    // the nine presents: three plants of one family for 7 to 15 coins (texts LggA[95..112] by m_nID)
    static readonly string[] s_presents = { "Cabbage", "Clover", "Mushroom", "Radish", "CallaLily", "Corpse", "Ananas", "Jasmine", "Cactus" };

    static void PresentPanel()
    {
        const string root = Panel + "/PresentPanel";
        Add<PresentPanle>(root);
        CloseAndLogo(root);
        YesOrNo(root);
        for (int i = 0; i < s_presents.Length; i++)
        {
            // Each entry's child object is named after its s_presents entry, so the names must
            // match the objects under UIGrid.
            string path = root + "/ScollViewPanel/UIGrid/" + s_presents[i];
            var present = Add<ConversionDialog>(path);
            present.m_nID = i;
            // ConversionNumber rises by one per entry: 7 for Cabbage (i = 0), 15 for Cactus (i =
            // 8).
            present.ConversionNumber = 7 + i;
            present.ConversioType = new[] { Coin.ItemType.Base_Coin };
            present.ConversionButton = Button(path + "/Conversion_Button", "UI_Duihuan");
            present.m_clsGrayButton = Sprite(path + "/Gray_Button", "UI_Duihuan_gray");
            present.m_clsPersonInfoLable = Label(path + "/Info_Lable");
            for (int n = 0; n < 3; n++)
            {
                // The three needed items are consecutive types from Jewel_Green + 3i: Clover (i =
                // 1) needs Jewel_Green + 3, + 4 and + 5. The script's m_lstNeedItemList and
                // m_clsNumLabel are filled here, not created, so each must already hold at least
                // three entries.
                present.m_lstNeedItemList[n] = Coin.ItemType.Jewel_Green + 3 * i + n;
                present.m_clsNumLabel[n] = Label(path + "/Num" + (n + 1));
            }
        }
    }

    /// <summary>One upgrade entry: buy button, price, title, text, and the lock shown below its level.</summary>
    static T Upgrade<T>(string path, int id, int price, int levelLock, BaseMenu list) where T : IntensifyDialog
    {
        var dialog = Add<T>(path);
        dialog.m_nID = id;
        dialog.m_nBuyPrice = price;
        dialog.m_nLevelLock = levelLock;
        // list is the tab's MenuManager that the entry belongs to.
        dialog.m_clsRootMenuPanle = list;
        dialog.BuyButton = Button(path + "/BuyButton", "UI_Duihuan_normal");
        dialog.m_strPriceText = Label(path + "/Price");
        dialog.m_strItemTitleLable = Label(path + "/Title");
        dialog.m_strItemInfoLable = Label(path + "/Info");
        // The lock sprite and text are added for every entry, also for those whose level lock is
        // 0.
        Sprite(path + "/LockIcon", "UI_Lock");
        Label(path + "/LockInfoText");
        return dialog;
    }

    // the levels that unlock each entry: IntensifyUnLockBoard.m_tagUnLockData, which names them by level
    static readonly int[] s_coinLocks = { 0, 4, 6, 11, 13, 18, 20, 25, 27, 29 };
    /// <summary>
    /// Indexed like s_coinLocks, for example entry 3 unlocks at level 11 and costs 200. The loop
    /// runs over s_coinLocks.Length, so this array must be at least as long.
    /// </summary>
    static readonly int[] s_coinPrices = { 0, 100, 150, 200, 250, 300, 350, 400, 450, 500 };
    /// <summary>
    /// The order gives each power-up its m_nID (Venom_Coin 0 to Double_Coin 4) and its child name
    /// under ItemList.
    /// </summary>
    static readonly Coin.ItemType[] s_upgradeItems = { Coin.ItemType.Venom_Coin, Coin.ItemType.Lightning_Coin, Coin.ItemType.Fire_Coin, Coin.ItemType.Death_Coin, Coin.ItemType.Double_Coin };
    /// <summary>
    /// Row i belongs to s_upgradeItems[i], so Fire_Coin (i = 2) takes { 0, 3, 10, 17, 24, 0 }. Each
    /// row has six values, the same length as the price list.
    /// </summary>
    static readonly int[][] s_itemLocks = { new[] { 0, 1, 8, 15, 22, 0 }, new[] { 0, 2, 9, 16, 23, 0 }, new[] { 0, 3, 10, 17, 24, 0 }, new[] { 0, 5, 12, 19, 26, 0 }, new[] { 0, 7, 14, 21, 28, 0 } };
    /// <summary>
    /// The three summoned monsters unlock at levels 9, 19 and 29 and cost 300, 600 and 900, indexed
    /// by SummonNPCType.
    /// </summary>
    static readonly int[] s_npcLocks = { 9, 19, 29 };
    static readonly int[] s_npcPrices = { 300, 600, 900 };

    static void IntensifyPanel()
    {
        const string root = Panel + "/IntensifyPanel";
        const string tabs = root + "/TableListPanel";
        var panel = Add<IntersifyPanle>(root);
        CloseAndLogo(root);
        YesOrNo(root);
        panel.m_clsTableMananger = Add<TableMananger>(tabs);
        // tab order is IntensifyUnLockBoard.ShowDialogType: coins, power-up coins, monsters; the tabs
        // come first, so the entries start before the tabs hide them
        foreach (string name in new[] { "CoinTab", "ItemTab", "NpcTab" }) Obj(tabs + "/" + name);
        var coins = Add<MenuManager>(tabs + "/CoinList");
        var items = Add<MenuManager>(tabs + "/ItemList");
        var npcs = Add<MenuManager>(tabs + "/NpcList");
        // Each tab is paired with its list by path, after all three lists exist.
        Tab(tabs + "/CoinTab", coins);
        Tab(tabs + "/ItemTab", items);
        Tab(tabs + "/NpcTab", npcs);

        for (int i = 0; i < s_coinLocks.Length; i++)
        {
            // The enum name of i is the child's name under CoinList, so the enum's order must
            // match the lock and price tables.
            var type = (GlobalStatistics.CoinItemType)i;
            string path = tabs + "/CoinList/" + type;
            var coin = Upgrade<IntensifyCoinDialog>(path, i, s_coinPrices[i], s_coinLocks[i], coins);
            coin.m_eCoinItemType = type;
            coin.m_ButtonGay = Sprite(path + "/BuyButton_Gray", "UI_Duihuan_gray").gameObject;
        }
        for (int i = 0; i < s_upgradeItems.Length; i++)
        {
            string path = tabs + "/ItemList/" + s_upgradeItems[i];
            // Power-up entries pass price 0 and lock 0; their prices and locks come from the
            // per-level lists set below.
            var item = Upgrade<IntensifyItemDialog>(path, i, 0, 0, items);
            item.m_eItemType = s_upgradeItems[i];
            item.m_LableTitleText = Label(path + "/LevelTitle");
            item.m_clsBGUISprite = Sprite(path + "/UpgradeBG", "UI_Shengji_BG");
            // the price of each step from level 1 up to the maximum, 5
            item.m_lsLevelPriceList = new[] { 0, 50, 100, 200, 400, 0 };
            // The entry gets the static row itself, not a copy, so any write to the list changes
            // s_itemLocks for later readers.
            item.m_lsLevelLockList = s_itemLocks[i];
        }
        for (int i = 0; i < s_npcLocks.Length; i++)
        {
            var type = (GlobalStatistics.SummonNPCType)i;
            string path = tabs + "/NpcList/" + type;
            var npc = Upgrade<IntensifyNpcDialog>(path, i, s_npcPrices[i], s_npcLocks[i], npcs);
            npc.m_eNPCType = type;
            npc.m_objUpgradeButtonBG = Sprite(path + "/UpgradeBG", "UI_Zhaohuan_BG").gameObject;
        }
    }

    static void AchievementPanel()
    {
        const string root = Panel + "/AchievementPanel";
        const string tabs = root + "/TableListPanel";
        const string list = tabs + "/Achievenment_All";
        Add<AchievementPanel>(root);
        CloseAndLogo(root);
        // the tabs filter the list: all, finished, unfinished
        Add<TableMananger>(tabs).m_clsAchvListManager = Add<AchvListManager>(list);
        foreach (string name in new[] { "AllTab", "FinishedTab", "UnfinishedTab" }) Tab(tabs + "/" + name, null);
        // Slots run from 1 to MAX_ACHIEVEMENT_COUNT inclusive with two-digit names: i = 7 gives
        // "Slot07", i = 12 gives "Slot12".
        for (int i = 1; i <= AchievementDataFile.MAX_ACHIEVEMENT_COUNT; i++)
        {
            string slot = list + "/Slot" + i.ToString("00");
            // Each slot gets a collider next to its logo button.
            Add<AchievementLogoButton>(slot).gameObject.AddComponent<Collider>();
            Button(slot + "/Logo", "");
        }

        const string info = root + "/Achivement_Info_Dlg";
        Add<AchivementInfoDlg>(info);
        foreach (string name in new[] { "AchiementName", "IntroduceText", "AwardText", "ProcessText" }) Label(info + "/" + name);
        Sprite(info + "/State_Sprite", "");
        Sprite(info + "/Icon_Sprite", "");
        Button(info + "/Close_Dark_Button", "UI_Dark");
        Button(info + "/Share_Button", "UI_Share");

        // the pop-up of a reached achievement; GlobalStatistics hides it at start
        const string board = Panel + "/AchievementBoard";
        Add<AchievementBoardDlg>(board);
        Label(board + "/Information_Lable");
        Sprite(board + "/Icon", "");
        // Button sprites are "UI_" plus the button name, for example "UI_Next_Button".
        foreach (string name in new[] { "Close_Button", "Next_Button", "Veiw_Button", "Share_Button" }) Button(board + "/" + name, "UI_" + name);
    }
}
