/*
 * Defines the fixed-size binary messages exchanged with the game server. Each Req struct is a
 * request the client fills, each Ack struct holds the matching reply, and the pair shares one
 * message id in its BMHEADER. Every constructor sets wLength to the 8-byte header plus the byte
 * count of the fields after it, so the value is the whole message length. Text buffers are sized
 * at twice a COMM length, which leaves room for two-byte characters. Row structs report their own
 * byte size through an out parameter so that list replies can multiply it by the row count.
 */
using System;
using System.Runtime.InteropServices;

public struct tagReqHeartBeat
{
	public BMHEADER             header;
	public long                 llTick;

	public tagReqHeartBeat(bool bInit)
	{
		// 8 header bytes plus the 8-byte tick gives a length of 16.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(long)),
		                                           NetComment.GAME_HEART_BEAT );
		llTick                     = 0x0000000000000000;
	}
};

internal struct tagReqUserLogin
{
	public BMHEADER    			header;
	public byte[]		        szUserUUID;
	public byte[]               szPassword;
	public byte[]               byData;
	
	public tagReqUserLogin(bool bInit)
	{
		// 8 + 128*2 + 32*2 + 64*2 = 456 bytes. The three buffers below are allocated with the same
		// counts, so a buffer size and this sum must change together.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + COMM.BM_BUFLEN_UUID*2 + 32*2 + 64*2),
		                                           NetComment.GAME_USER_LOGIN );
		szUserUUID                 = new byte[COMM.BM_BUFLEN_UUID*2];
		szPassword                 = new byte[32*2];
		byData                     = new byte[64*2];
	}
};

[System.Serializable]
public struct tagAckUserLogin
{
	public BMHEADER				header;
	public int				    nResult;
	public char[]               szNickname;
	public int                   nUserID;
	public int					nLevel;
	
    public tagAckUserLogin(bool bInit)
    {
       	// 8 header bytes + 4 for the result + 256 for the nickname + 4 + 4 for the two ints gives
       	// 276.
       	header                      = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int) + 256 + sizeof(int)+ sizeof(int)),
               					                    NetComment.GAME_USER_LOGIN );
		nResult                    = 0x000000;;
		szNickname                 = new char[COMM.BM_BUFLEN_NICKNAME*2];
		nUserID                    = 0x0000000;
		nLevel                     = 0x0000000;
	}
};

internal struct tagReqChangeUserInfo
{
	public BMHEADER    			header;
	public int					nUserID;
	public byte[]        		szNewNickName;
	
	public tagReqChangeUserInfo(bool bInit)
	{
		// 8 + 4 + 32*2 = 76 bytes, with the nickname counted at two bytes per
		// COMM.BM_BUFLEN_NICKNAME character.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int) + COMM.BM_BUFLEN_NICKNAME*2),
		                                           NetComment.GAME_CHANGE_USER_INFO );
		nUserID                    = 0x0000000;
		szNewNickName              = new byte[COMM.BM_BUFLEN_NICKNAME*2];
	}
};

public struct tagAckChangeUserInfo
{
	public BMHEADER				header;
	public int					nResult;
	
    public tagAckChangeUserInfo(bool bInit)
    {
       	header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)),
               					                   NetComment.GAME_CHANGE_USER_INFO );
		nResult                    = 0x0000000;
	}
};

public struct tagReqUserCheckIn
{
	public BMHEADER				header;
	public int					nUserID;
	
	public tagReqUserCheckIn(bool bInit)
	{
		// The header plus one four-byte user id gives 12 bytes. The same length applies to the
		// other single-id requests in this file.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)),
		                                           NetComment.GAME_USER_CHECK_IN );
		nUserID                    = 0x00000000;
	}
};

public struct tagAckUserCheckIn
{
	public BMHEADER				header;
	public int					nResult;
	public int				nAwardGoldCoin;
	public tagAckUserCheckIn(bool bInit)
	{
		// The result and the gold award are two four-byte ints, so the length is 8 + 8 = 16.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)*2),
		                                           NetComment.GAME_USER_CHECK_IN );
		nResult                    = 0x00000000;
		nAwardGoldCoin             = 0x00000000;
	}
};

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public struct tagRankUserInfo
{
	public char[]               szNickName;
	public int                 bMale;
	public int                   nHeadImage;
	public long                 llGoldCoin;

    public tagRankUserInfo(bool bInit, out int nLength)
    {
		// sizeof(char) is 2 in C#, so one row is 2*32 + 4 + 4 + 8 = 80 bytes.
		nLength                    = sizeof(char)*COMM.BM_BUFLEN_NICKNAME + sizeof(int) + sizeof(int) + sizeof(long);
		szNickName                 = new char[COMM.BM_BUFLEN_NICKNAME*2];
		bMale                      = 0x00000000;
		nHeadImage                 = 0x00000000;
		llGoldCoin                 = 0x0000000000000000;
    }
};

public struct tagReqQueryUserThisWeekRank
{
	public BMHEADER				header;
	public int					nUserID;
	
	public tagReqQueryUserThisWeekRank(bool bInit)
	{
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)),
		                                           NetComment.GAME_QUERY_USER_THIS_WEEK_RANK );
		nUserID                    = 0x00000000;
	}
};

public struct tagAckQueryUserThisWeekRank
{
	public BMHEADER				header;
	public int					nResult;
	public int					nRank;
	public int					nKillMonsters;
	public int					nIndex;
	
	public tagAckQueryUserThisWeekRank(bool bInit)
	{
		// The header is followed by four ints, so the length is 8 + 16 = 24.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)*4),
		                                           NetComment.GAME_QUERY_USER_THIS_WEEK_RANK );
		nResult                    = 0x00000000;
		nRank                      = 0x00000000;
		nKillMonsters              = 0x00000000;
		nIndex                     = 0x00000000;
	}
};

[StructLayout(LayoutKind.Sequential)]
public struct tagReqQueryThisWeekRankList
{
	public BMHEADER				header;
	public int					nUserID;
	public int					nIndex;
	
	public tagReqQueryThisWeekRankList(bool bInit)
	{
		// nIndex travels alongside the user id, which gives 8 + 4*2 = 16 bytes.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)*2),
		                                           NetComment.GAME_QUERY_THIS_WEEK_RANK_LIST );
		nUserID                    = 0x00000000;
		nIndex                     = 0x00000000;
	}
};

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public struct tagThisWeekRankData
{
	public int						nRank;
	public int						nUserID;
	public char[]                   szNickName;
	public int						nKillMonsters;
	public int						nChallengeState;
	public long						llChallengeID;
	public int						nChallengeKillMonsters;
	public int						nChallengeOpponentKillMonsters;
	
    public tagThisWeekRankData(bool bInit, out int nLength)
    {
		// One row is 4 + 4 + 64 + 4 + 4 + 8 + 4 + 4 = 96 bytes. NetComment.ReadThisWeekRankInfo
		// reads exactly these bytes in this field order, so a field added here must also be added
		// there at the same position.
		nLength                    = sizeof(int) + sizeof(int) + sizeof(char)*COMM.BM_BUFLEN_NICKNAME + sizeof(int) + sizeof(int) + sizeof(long) + sizeof(int) +sizeof(int);
		nRank                      = 0x00000000;
		nUserID                    = 0x00000000;
		szNickName                 = new char[COMM.BM_BUFLEN_NICKNAME*2];
		nKillMonsters              = 0x00000000;
		nChallengeState            = 0x00000000;
		llChallengeID              = 0x0000000000000000;
		nChallengeKillMonsters     = 0x00000000;
		nChallengeOpponentKillMonsters = 0x00000000;
    }
};

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public struct tagAckQueryThisWeekRankList
{
	public BMHEADER				header;
	public int					nResult;
	
	/// <summary>
	/// ByValArray with SizeConst fixes the marshalled array at NetComment.MAX_USER_LIST rows, which
	/// is 0x14 = 20.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst=NetComment.MAX_USER_LIST)]
	public tagThisWeekRankData[]	RankList;
	
    public tagAckQueryThisWeekRankList(bool bInit)
    {
		int                        nLength = 0;
        RankList = new tagThisWeekRankData[NetComment.MAX_USER_LIST];
		for (int i = 0; i < NetComment.MAX_USER_LIST; ++i)
        {
			// Building each row also sets nLength to one row's size (96). The loop runs
			// MAX_USER_LIST times, so nLength is set before the header uses it.
			RankList[i]            = new tagThisWeekRankData(true, out nLength);
        }

		// 8 + 4 + 96*20 = 1932 bytes, well inside the ushort range.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)+ nLength*NetComment.MAX_USER_LIST ),
		                                           NetComment.GAME_QUERY_THIS_WEEK_RANK_LIST );
		nResult                    = 0x00000000;
	}
};

public struct tagReqQueryUserLastWeekRank
{
	public BMHEADER				header;
	public int					nUserID;
	
	public tagReqQueryUserLastWeekRank(bool bInit)
	{
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)),
		                                           NetComment.GAME_QUERY_USER_LAST_WEEK_RANK );
		nUserID                    = 0x00000000;
	}
};

public struct tagLastWeekRankData
{
	public int						nRank;
	public int						nUserID;
	public char[]                   szNickName;
	public int						nKillMonsters;
	public int						nAwardGoldCoin;
	
    public tagLastWeekRankData(bool bInit, out int nLength)
    {
		// 4 + 4 + 64 + 4 + 4 = 80 bytes per row, the same bytes NetComment.ReadLastWeekRankInfo
		// consumes in this order.
		nLength                    = sizeof(int) + sizeof(int) + sizeof(char)*COMM.BM_BUFLEN_NICKNAME + sizeof(int) + sizeof(int);
		nRank                      = 0x00000000;
		nUserID                    = 0x00000000;
		szNickName                 = new char[COMM.BM_BUFLEN_NICKNAME*2];
		nKillMonsters              = 0x00000000;
		nAwardGoldCoin             = 0x0000000;
	}
};
