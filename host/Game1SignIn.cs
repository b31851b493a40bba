/*
 * Builds the daily sign-in board. It adds the board and milestone-list scripts, the close and
 * sign-in buttons, two labels and a title sprite. Then, for each row of Milestones, it adds one
 * SignInMilestone with its day threshold, coin award, two labels and its normal and finished
 * sprites.
 */
using UnityEngine;
using static Kit;

/// <summary>Game1's daily sign-in board with its six milestones (days and award coins).</summary>
public static partial class Scenes
{
    /// <summary>
    /// Each row is {day, coins}, so the row count (six here) sets how many Milestone0..Milestone5
    /// objects the loop builds.
    /// </summary>
    static readonly int[,] Milestones = { { 1, 5 }, { 3, 10 }, { 5, 25 }, { 7, 30 }, { 16, 55 }, { 31, 80 } };

    static void SignIn()
    {
        const string root = Panel + "/Sign_In_Board";
        Add<SignInPanle>(root);
        Add<MenuManager>(root + "/Milestones");
        Button(root + "/Close_Button", "UI_Close");
        Button(root + "/Sign_IN_Button", "UI_Qiandao_Button");
        Label(root + "/Sign_In_Lablel");
        Label(root + "/Sign_In_Introduce");
        Sprite(root + "/Title_Image", "UI_Qiandao_Title");
        for (int i = 0; i < Milestones.GetLength(0); i++)
        {
            string path = root + "/Milestones/Milestone" + i;
            var milestone = Add<SignInMilestone>(path);
            milestone.m_nLimitDay = Milestones[i, 0];
            milestone.m_nAwardCoins = Milestones[i, 1];
            milestone.AwardCoinText = Label(path + "/AwardCoin");
            milestone.LimitDayText = Label(path + "/LimitDay");
            milestone.m_clsBGSprite = Sprite(path, "UI_Qiandao_Bar_normal");
            milestone.m_clsFinishSprite = Sprite(path + "/Finish", "UI_Qiandao_Finish");
        }
    }
}
