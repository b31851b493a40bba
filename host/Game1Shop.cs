using UnityEngine;
using static Kit;

/// <summary>Game1's shop, the store scripts on the main camera, and the recharge board that sends players to the shop.</summary>
public static partial class Scenes
{
    const string MainCamera = "BaseRoot/CameraPos/Main Camera";

    static void Shop()
    {
        Board<ShopRecharegeBoard>("RechargeBoard", "Recharge_Button");
        Park(Panel + "/RechargeBoard");

        const string root = Panel + "/ShoptPanel";
        const string shop = root + "/ShoptPanelForIOS";
        Add<ShopManager>(root);
        var panel = Add<ShopPanle>(shop);
        panel.m_strDir = shop + "/";
        CloseAndLogo(shop);
        panel.m_Logo = Obj(shop + "/Logo").GetComponent<UISprite>();
        YesOrNo(shop);
        // the five packs: ShopPanle gives them the price table of the store this build names
        var list = Add<MenuManager>(shop + "/ScollViewPanel");
        for (int i = 1; i <= 5; i++) Upgrade<ShopBuyCoinDialog>(shop + "/ScollViewPanel/BuyCoin" + i, i, 0, 0, list);

        // the store scripts; the Android store answers them here
        Add<AndriodSM>(MainCamera);
        Add<AndriodMM>(MainCamera);
        Add<AndriodGoogleAPI>(MainCamera);
        Add<AppleShopAPI>(MainCamera);
    }
}
