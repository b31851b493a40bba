using UnityEngine;
using static Kit;

/// <summary>Game1's shop and the recharge board that sends players to it.</summary>
public static partial class Scenes
{
    static void Shop()
    {
        Board<ShopRecharegeBoard>("RechargeBoard", "Recharge_Button");
        Park(Panel + "/RechargeBoard");
        Add<BaseMenu>(Panel + "/ShoptPanel");
    }
}
