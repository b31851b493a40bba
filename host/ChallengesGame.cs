/*
 * Builds the challenge scene: the duel HUD with a 4-digit score and a two-digit minute and second
 * timer, a result dialog parked off screen, both event boards, and a table without Game1's
 * recorders, ending with the challenge network listeners.
 */
using UnityEngine;
using static Kit;

/// <summary>Scene 2, ChallengesGame: a timed duel on the table; the kills go to the server, which decides it.</summary>
public static partial class Scenes
{
    static void ChallengesGame()
    {
        Global(true, GlobalClass.ScenceName.ChallengesGame);
        Language();
        const string root = Panel + "/ChallengePanel";
        Add<ChallengeGame>(Panel);
        Button(Panel + "/ShootButton", "UI_Shoot");
        Button(Panel + "/FinishChallengeButton", "UI_Finish");
        Score(root + "/CoinPanel/MyScorePanel", 4);
        Add<GameTimer>(root + "/TimerPanel");
        Score(root + "/TimerPanel/Time_Minute_Panel", 2);
        Score(root + "/TimerPanel/Time_Second_Panel", 2);
        Add<ChallengeResultDialog>(root + "/ResultDialog");
        Label(root + "/ResultDialog/ResultText");
        Button(root + "/ResultDialog/Yes_Button", "UI_Yes");
        Park(root + "/ResultDialog");
        MessageBoard();
        EventBoard();
        Obj(Panel + "/RandomEventControler");
        // False leaves out the save recorders, the NPC timer event and the puppets, and does not
        // hand the launcher to a GameUI, which this scene does not add.
        Table(false);
        Network<ChallengeNetListeners>();
    }
}
