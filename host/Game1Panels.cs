using UnityEngine;
using static Kit;

/// <summary>Game1's panels: presents, out of coins, upgrades, achievements, settings and share.</summary>
public static partial class Scenes
{
    static void Panels()
    {
        Board<ConversionBoard>("ConversionBoard", "Conversion_Button");
        Add<BaseMenu>(Panel + "/PresentPanel");
        Add<BaseMenu>(Panel + "/IntensifyPanel");
        Add<TableMananger>(Panel + "/IntensifyPanel/TableListPanel");
        Add<BaseMenu>(Panel + "/AchievementPanel");
    }
}
