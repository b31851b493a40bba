/*
 * Fixed-layout message structs for game-server traffic. Every request and ack, except the recharge
 * request, starts with a BMHEADER whose length is BMHEADER.SizeOf() plus the payload bytes. Its
 * type is a NetComment message id shared by the matching request and ack. Sequential layout with
 * 4-byte packing keeps the fields in declared order when marshaled. The bool constructor argument
 * lets a struct define a parameterized constructor; its value is never read.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagAckQueryUserLastWeekRank
{
    public BMHEADER header;
    public int nResult;
    public tagLastWeekRankData rank;
    public tagAckQueryUserLastWeekRank(bool bInit)
    {
        // The tagLastWeekRankData constructor reports its byte size through the out parameter, and
        // that size goes into the header length.
        int cb_size_of_data = 0;
        rank = new tagLastWeekRankData(true,out cb_size_of_data);
        // Payload is 4 bytes for nResult plus the size of one rank record.
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4 + cb_size_of_data), NetComment.GAME_QUERY_USER_LAST_WEEK_RANK);
        nResult = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagReqQueryLastWeekTopRankList
{
    public BMHEADER header;
    public Int32 nUserID;
    public tagReqQueryLastWeekTopRankList(bool bInit)
    {
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4), NetComment.GAME_QUERY_LAST_WEEK_TOP_RANK_LIST);
        nUserID = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagAckQueryLastWeekTopRankList
{
    public BMHEADER header;
    public Int32 nResult;
    public tagLastWeekRankData[] RankList;
    public tagAckQueryLastWeekTopRankList(bool bInit)
    {
        int cb_size_of_data = 0;
        // Always allocates exactly MAX_USER_LIST entries, each filled by the loop below.
        RankList = new tagLastWeekRankData[NetComment.MAX_USER_LIST];

        for (int i = 0; i < NetComment.MAX_USER_LIST; i++)
        {
            RankList[i] = new tagLastWeekRankData(true,out cb_size_of_data);
        }

        // Uses cb_size_of_data from the last loop pass times the entry count. If MAX_USER_LIST
        // were 0, the loop would not run, the size would stay 0 and the payload would count only
        // the 4 bytes of nResult.
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4 + (cb_size_of_data * NetComment.MAX_USER_LIST)), NetComment.GAME_QUERY_LAST_WEEK_TOP_RANK_LIST);
        nResult = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagReqQueryUserChallengeProfit
{
    public BMHEADER header;
    public Int32 nUserID;
    public tagReqQueryUserChallengeProfit(bool bInit)
    {
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4), NetComment.GAME_QUERY_USER_CHALLENGE_PROFIT);
        nUserID = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagAckQueryUserChallengeProfit
{
    public BMHEADER header;
    public Int32 nResult;
    public Int32 nWinGoldCoin;
    public tagAckQueryUserChallengeProfit(bool bInit)
    {
        // 8 bytes: nResult and nWinGoldCoin, two Int32 values.
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 8), NetComment.GAME_QUERY_USER_CHALLENGE_PROFIT);
        nResult = 0;
        nWinGoldCoin = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagReqChallenge
{
    public BMHEADER header;
    public Int32 nUserID;
    public Int32 nOpponentUserID;
    public tagReqChallenge(bool bInit)
    {
        // 4 + 4 bytes: the two user ids.
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4 + 4), NetComment.GAME_CHALLENGE);
        nUserID = 0;
        nOpponentUserID = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagAckChallenge
{
    public BMHEADER header;
    public Int32 nResult;
    public tagAckChallenge(bool bInit)
    {
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4), NetComment.GAME_CHALLENGE);
        nResult = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagReqChallengeResult
{
    public BMHEADER header;
    public Int32 nUserID;
    public Int32 nOpponentUserID;
    public Int32 nKillMonsters;
    public tagReqChallengeResult(bool bInit)
    {
        // 4 * 3 bytes: nUserID, nOpponentUserID and nKillMonsters.
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4 * 3), NetComment.GAME_CHALLENGE_RESULT);
        nUserID = 0;
        nOpponentUserID = 0;
        nKillMonsters = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagAckChallengeResult
{
    public BMHEADER header;
    public Int32 nResult;
    public tagAckChallengeResult(bool bInit)
    {
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4), NetComment.GAME_CHALLENGE_RESULT);
        nResult = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagReqAcceptChallenge
{
    public BMHEADER header;
    public Int64 llChallengeID;
    public Int32 nUserID;
    public tagReqAcceptChallenge(bool bInit)
    {
        // 8 bytes for the Int64 challenge id plus 4 for nUserID.
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 8 + 4), NetComment.GAME_ACCEPT_CHALLENGE);
        llChallengeID = 0;
        nUserID = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagAckAcceptChallenge
{
    public BMHEADER header;
    public Int32 nResult;
    public tagAckAcceptChallenge(bool bInit)
    {
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 4), NetComment.GAME_ACCEPT_CHALLENGE);
        nResult = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagReqAcceptChallengeResult
{
    public BMHEADER header;
    public Int64 llChallengeID;
    public Int32 nUserID;
    public Int32 nKillMonsters;
    public tagReqAcceptChallengeResult(bool bInit)
    {
        // 8 bytes for the Int64 challenge id plus 8 for the two Int32 fields.
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 8 + 8), NetComment.GAME_ACCEPT_CHALLENGE_RESULT);
        llChallengeID = 0;
        nUserID = 0;
        nKillMonsters = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagAckAcceptChallengeResult
{
    public BMHEADER header;
    public Int32 nResult;
    public Int32 nWinGoldCoin;
    public tagAckAcceptChallengeResult(bool bInit)
    {
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 8), NetComment.GAME_ACCEPT_CHALLENGE_RESULT);
        nResult = 0;
        nWinGoldCoin = 0;
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagReqRechargeResult
{
    /// <summary>
    /// This struct has no BMHEADER and no constructor; it starts with the message id as a plain
    /// Int32.
    /// </summary>
    public Int32 nMessageID;
    public Int32 nPlatformID;
    public Int32 nGameid;
    public Int32 nMoney;
    /// <summary>
    /// Length fields exist only for the account and machine code; the bill number and receipt have
    /// none.
    /// </summary>
    public Int32 nAccountLen;
    public Int32 nMachineCodeLen;
    public string strAccount;
    public string strMachineCode;
    public string strBillNumber;
    public string strReceipt;
}

[StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
public struct tagAckRechargeResult
{
    public BMHEADER header;
    public Int32 nResult;
    public Int32 nCode;
    public tagAckRechargeResult(bool bInit)
    {
        // 8 bytes: nResult and nCode.
        header = new BMHEADER((UInt16)(BMHEADER.SizeOf() + 8), NetComment.GAME_ACCEPT_RECHARGE_RESULT);
        nResult = 0;
        nCode = 0;
    }
}
