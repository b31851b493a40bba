using UnityEngine;
using static Kit;

/// <summary>
/// Scene 3, the tutorial: Game1's HUD, panels and table (GameUI looks up the same objects), and
/// UserGuideProcess with its nine step panels, shown one at a time.
/// </summary>
public static partial class Scenes
{
    const string Guide = Panel + "/UserGuideProcess";

    static void UserGuide()
    {
        Global(true, GlobalClass.ScenceName.UserGuide);
        Language();
        Hud();
        Table();
        Panels();
        Shop();
        SignIn();
        Challenges();
        // GameEventBoard looks up the random event queue's object
        Obj(Panel + "/RandomEventControler");
        // the boards that only Game1's scripts hide at start wait off the screen
        foreach (string board in new[] { "UnLockBoard", "ConversionBoard", "AchievementBoard" }) Park(Panel + "/" + board);

        // the steps in the order of their texts (LggA[8..23] by panel): welcome, fire, kill,
        // present button, present panel, wheel, upgrade button, upgrade panel, farewell; no step
        // uses GuideNextEvent, whose event nothing sets (one left at NoEvent would go on every frame)
        Add<UserGuideProcess>(Guide).m_lstGuidPanle = new BaseMenu[]
        {
            Next(Step<SkipGuide>(1, "dialogue", "  tishiLable", "skipBtn")),
            Shoot(2, 1, "dialogue"),
            Shoot(3, 3, "dialogue1", "dialogue2", "dialogue3"),
            Step<GiftClick>(4, "dialogue1", "dialogue2", "giftBtn"),
            Step<GiftGuide>(5, "dialogue1", "dialogue2", "close"),
            Step<GuidLuckPanel>(6, "dialogue1"),
            Step<IntensifygClick>(7, "dialogue1", "dialogue2", "intensifygClick"),
            Step<IntensifygGuide>(8, "dialogue1", "dialogue2", "close"),
            Next(Step<BaseMenu>(9, "dialogue")),
        };
    }

    /// <summary>Step panel N: its speech bubble, its labels ("dialogue...") and its buttons (the other names).</summary>
    static T Step<T>(int n, params string[] children) where T : BaseMenu
    {
        string path = Guide + "/Panel" + n;
        var step = Add<T>(path);
        Sprite(path + "/paoPao", "UI_PaoPao");
        foreach (string name in children)
        {
            if (name.StartsWith("dialogue") || name.EndsWith("Lable")) Label(path + "/" + name);
            else Button(path + "/" + name, "UI_" + name);
        }
        return step;
    }

    /// <summary>
    /// A step that goes on after COUNT taps on its own shoot button (the lower half of the screen), each
    /// firing a coin; the HUD's shoot button fires too (GameUI, for free here) but does not count.
    /// </summary>
    static GuidShootNpcPanel Shoot(int n, int count, params string[] labels)
    {
        var step = Step<GuidShootNpcPanel>(n, labels);
        step.ShootButton = Button(Guide + "/Panel" + n + "/ShootButton", "");
        step.m_FireCount = count;
        return step;
    }

    /// <summary>A step that goes on when it is tapped anywhere.</summary>
    static BaseMenu Next(BaseMenu step)
    {
        step.gameObject.AddComponent<Collider>();
        step.gameObject.AddComponent<NextButtonEvent>();
        return step;
    }
}
