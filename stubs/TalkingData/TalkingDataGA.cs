// Stand-in for the TalkingData game-analytics service (TalkingDataGA, TDGAAccount), which is not
// rebuilt: it records what it was told.
using System.Collections.Generic;

public static class TalkingDataGA
{
    /// <summary>Every call made, in order.</summary>
    public static readonly List<string> Calls = new List<string>();

    public static void OnStart(string appID, string channelId) { Calls.Add("OnStart " + appID + " " + channelId); }
    public static void OnEnd() { Calls.Add("OnEnd"); }
    public static string GetDeviceId() { return UnityEngine.SystemInfo.deviceUniqueIdentifier; }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Calls.Add("SetAccount " + accountId);
        return new TDGAAccount();
    }
}
