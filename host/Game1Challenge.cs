/*
 * Builds the challenge lobby under ChallengePanel as four sub-panels: the ranking, the reward
 * ranking, my challenges and the confirmation. Each list is a grid of fixed rows named Item0,
 * Item1 and so on, and each row's event script gets its position in m_nIndex. Every row is given
 * the same set of labels, buttons and sprites by path.
 */
using UnityEngine;
using static Kit;

/// <summary>Game1's challenge lobby: last week's awards, this week's ranking, my challenges and the confirmation.</summary>
public static partial class Scenes
{
    /// <summary>
    /// Fixed row counts: each ranking grid gets exactly 20 rows (Item0 to Item19) and the challenge
    /// grid gets 10 (Item0 to Item9).
    /// </summary>
    const int RankRows = 20, MyChallengeRows = 10;

    static void Challenges()
    {
        const string root = Panel + "/ChallengePanel";
        Add<ChallengePanel>(root);

        const string ranking = root + "/RankingPanel";
        Add<Ranking>(ranking);
        Button(ranking + "/CloseButton", "UI_Close");
        Sprite(ranking + "/RankingLogoSprite ", "UI_Paihang_Logo");
        Add<UserRankingInfoPanel>(ranking + "/UserRankingInfoPanel");
        Button(ranking + "/UserRankingInfoPanel/ChallengeButton", "UI_Paihang_Tiaozhan");
        Sprite(ranking + "/UserRankingInfoPanel/Backgruond", "UI_Paihang_Back");
        foreach (var name in new[] { "KillNPCNumLable", "NickNameLable", "UserRankLable" }) Label(ranking + "/UserRankingInfoPanel/" + name);
        const string grid = ranking + "/OtherRankingInfoPanel/UIGrid";
        Add<RankListItemManager>(grid);
        // Two scripts share the grid object: the list manager and the menu manager sit on the same
        // path.
        Add<RankingMenuManager>(grid);
        for (int i = 0; i < RankRows; i++)
        {
            string row = grid + "/Item" + i;
            // m_nIndex matches the row's name, so Item5 gets index 5.
            Add<RankListItemEvent>(row).m_nIndex = i;
            // Only rows 0, 1 and 2 get a crown sprite, and the other rows have no ImperialCrown
            // child set up.
            if (i < 3) Sprite(row + "/ImperialCrown", "");
            foreach (var name in new[] { "RankingNumber", "NickName", "KillNPCNum" }) Label(row + "/" + name);
            // Each row carries both the send and the accept button plus a waiting sprite.
            Button(row + "/SendChallengeBtn", "UI_Paihang_Fasong");
            Button(row + "/AcceptChallengeBtn", "UI_Paihang_Jieshou");
            Sprite(row + "/WaitingChallenge", "UI_Paihang_Dengdai");
        }

        const string reward = root + "/RewardRankingPanel";
        Add<RewardRankingPanel>(reward);
        Button(reward + "/CloseButton", "UI_Close");
        Button(reward + "/SureButton", "UI_Sure");
        Sprite(reward + "/Title", "UI_Paihang_Title");
        Sprite(reward + "/TitleBG", "UI_Paihang_TitleBG");
        // The reward panel's own info adds a RewardLable to the three labels of the ranking
        // panel's info.
        foreach (var name in new[] { "KillNPCNumLable", "NickNameLable", "RewardLable", "UserRankLable" }) Label(reward + "/UserRankingInfoPanel/" + name);
        Add<RewardRankItemListManager>(reward + "/OtherRankingInfoPanel/UIGrid");
        for (int i = 0; i < RankRows; i++)
        {
            string row = reward + "/OtherRankingInfoPanel/UIGrid/Item" + i;
            // Reward rows are indexed the same way as the ranking rows, from 0 to 19.
            Add<RewardRankItemEvent>(row).m_nIndex = i;
            foreach (var name in new[] { "KillNPCNum", "NickName", "Reward", "RankingNumber" }) Label(row + "/" + name);
            if (i < 3) Sprite(row + "/ImperialCrown", "");
        }

        const string mine = root + "/MyChallengePanel";
        Add<MyChallengePanel>(mine);
        Button(mine + "/BackBtn", "UI_Back");
        Button(mine + "/CloseButton", "UI_Close");
        Sprite(mine + "/MyChallengeLogo", "UI_Tiaozhan_Logo");
        Add<MyChallengeListItemManager>(mine + "/MyChallengeInfoPanel/UIGrid");
        // As in the ranking grid, a MenuManager shares the object with the list manager.
        Add<MenuManager>(mine + "/MyChallengeInfoPanel/UIGrid");
        for (int i = 0; i < MyChallengeRows; i++)
        {
            string row = mine + "/MyChallengeInfoPanel/UIGrid/Item" + i;
            Add<MyChallengeListItemEvent>(row).m_nIndex = i;
            foreach (var name in new[] { "NickName", "MeKill", "TaKill", "TaKillNPCNum", "MeKillNPCNum" }) Label(row + "/" + name);
            // Each row gets all four result sprites, named from the state: "Draw" uses the sprite
            // "UI_Tiaozhan_Draw".
            foreach (var name in new[] { "Failure", "Draw", "Vctory", "Waiting" }) Sprite(row + "/" + name, "UI_Tiaozhan_" + name);
            Button(row + "/AceeptChallenge", "UI_Tiaozhan_Jieshou");
        }

        const string confirm = root + "/IsChallengePanel";
        // The confirmation shows both nicknames, the player's and the opponent's, with Cancel and
        // Sure.
        Add<IsChallengePanel>(confirm);
        Label(confirm + "/MyNickName");
        Label(confirm + "/TANickName");
        Button(confirm + "/Cancel", "UI_Cancel");
        Button(confirm + "/Sure", "UI_Sure");
    }
}
