/*
 * Turns messages into bytes and back with a BinaryWriter and a BinaryReader over MemoryStreams
 * held in static fields, so one outgoing and one incoming message can be in progress at a time.
 * Sending runs BeginGetBytes, WriteHead, the payload writes, GetBytes and EndGetBytes. Receiving
 * runs BeginToObject, ReadHead, the payload or row readers and EntToObject. Nothing on the wire is
 * tagged, so every read and write order must match the message structs field for field. The class
 * also holds the message ids and the row count that the list replies use.
 */
using System;
using System.IO;
using System.Text;

public enum NET_HERBCODE
{
	HCODE_USER_LOGIN_SUCC							=		1,
}

public class NetComment : UnityEngine.MonoBehaviour
{
	public enum PlatformID
	{
		IOS							=   1,
		Andriod_MM					=   2,
		Andriod_SM					=   3,
	}				

	public const int FALSE											=		0x00000000;
	public const int TRUE											=		0x00000100;
	public const int MAX_USER_LIST									=		0x00000014;

	public const ushort LOGIN_SERVER_BASE_MSG_ID				    =       0x00001000;			//MSGID_LOGINSERVER_BASE
	public const ushort LOGIN_USER_QUERY_GAME_SERVER_POS		    =		0x00001001;			//MSGID_LOGINSERVER_USER_QUERY_GAMESERVERPOS
	public const ushort GAME_SERVER_BASE_MSG_ID						=		0x00002000;			//MSGID_GAMESERVER_BASE
	public const ushort GAME_HEART_BEAT                             =       0x00002001;			//MSGID_GAMESERVER_HEARTBEAT
	public const ushort GAME_USER_LOGIN		                        =       0x00002011;			//MSGID_GAMESERVER_USER_LOGIN
	public const ushort GAME_CHANGE_USER_INFO                       =       0x00002012;			//MSGID_GAMESERVER_CHANGE_USER_INFO
	public const ushort GAME_USER_CHECK_IN                          =       0x00002021;			//MSGID_GAMESERVER_USER_CHECK_IN
	public const ushort GAME_QUERY_USER_THIS_WEEK_RANK              =       0x00002031;			//MSGID_GAMESERVER_QUERY_USER_THIS_WEEK_RANK
	public const ushort GAME_QUERY_THIS_WEEK_RANK_LIST              =       0x00002032;			//MSGID_GAMESERVER_QUERY_THIS_WEEK_RANK_LIST
	public const ushort GAME_QUERY_USER_LAST_WEEK_RANK              =       0x00002033;			//MSGID_GAMESERVER_QUERY_USER_LAST_WEEK_RANK
	public const ushort GAME_QUERY_LAST_WEEK_TOP_RANK_LIST          =       0x00002034;			//MSGID_GAMESERVER_QUERY_LAST_WEEK_TOP_RANK_LIST
	public const ushort GAME_QUERY_USER_CHALLENGE_PROFIT            =       0x00002041;			//MSGID_GAMESERVER_ACQUIRE_CHALLENGE_PROFIT
	public const ushort GAME_CHALLENGE                              =       0x00002042;			//MSGID_GAMESERVER_LAUNCH_CHALLENGE
	public const ushort GAME_CHALLENGE_RESULT                       =       0x00002043;			//MSGID_GAMESERVER_RETURN_CHALLENGE_RESULT
	public const ushort GAME_ACCEPT_CHALLENGE                       =       0x00002044;			//MSGID_GAMESERVER_ACCEPT_CHALLENGE
	public const ushort GAME_ACCEPT_CHALLENGE_RESULT                =       0x00002045;			//MSGID_GAMESERVER_ACCEPT_CHALLENGE_RESULT

	public const ushort GAME_BILL_SERVER_BASE_MSG_ID				=		0x00003000;			//MSGID_BILLSERVER_BASE
	public const ushort GAME_ACCEPT_RECHARGE_RESULT                 =       0x00003001;			//MSGID_BILLSERVER_ACCEPT_RECHARGE_RESULT

	/// <summary>
	/// Shared by every caller, so a second BeginGetBytes replaces the stream before the first
	/// message's bytes are taken.
	/// </summary>
	private static System.IO.MemoryStream		m_Output;
	private static System.IO.MemoryStream		m_Input;

	private static System.IO.BinaryReader		m_Reader;
	private static System.IO.BinaryWriter		m_Writer;

	public static System.IO.BinaryWriter BeginGetBytes()
	{
		m_Output          = new System.IO.MemoryStream();
		m_Writer			= new System.IO.BinaryWriter(m_Output);

		return m_Writer;
	}

	public static void EndGetBytes()
	{
		m_Writer.Close();
		m_Output.Close();
	}

	/// <summary>
	/// MemoryStream.ToArray still returns the written bytes after Close, so this works before or
	/// after EndGetBytes. It needs a prior BeginGetBytes, because m_Output is null until then.
	/// </summary>
	public static byte[] GetBytes()
	{
		return m_Output.ToArray();
	}

	public static void WriteHead( System.IO.BinaryWriter writer, BMHEADER Head )
	{
		// Writes the fields in declaration order, little-endian, 8 bytes in all to match
		// BMHEADER.SizeOf.
		writer.Write( Head.wLength );
		writer.Write( Head.byVersion );
		writer.Write( Head.byData );
		writer.Write( Head.byHeaderLength );
		writer.Write( Head.byCRC );
		writer.Write( Head.wType );
	}

	public static System.IO.BinaryReader BeginToObject(byte[] infos)
	{
		// A null buffer or one of four bytes or fewer creates nothing and returns whatever reader
		// is already stored, which is null if none was made yet.
		if( infos == null || infos.Length <= 4 )
		{
			return m_Reader;
		}
		m_Input			= new System.IO.MemoryStream(infos);
		
		m_Reader		= new System.IO.BinaryReader(m_Input);
		return m_Reader;
	}
	
	public static void EntToObject()
	{
		m_Reader.Close();
		m_Input.Close();
	}
	
	public static BMHEADER ReadHead( System.IO.BinaryReader reader )
	{
		BMHEADER Head;

		// ReadInt16 followed by a cast to ushort keeps the bit pattern, so 0xFFFF read as -1 comes
		// back as 65535.
		Head.wLength        = (ushort)reader.ReadInt16();
		Head.byVersion      = reader.ReadByte();
		Head.byData         = reader.ReadByte();
		Head.byHeaderLength = reader.ReadByte();
		Head.byCRC          = reader.ReadByte();
		Head.wType          = (ushort)reader.ReadInt16();

		return Head;
	}

	public static char[] ReadChars(System.IO.BinaryReader reader, int nSize)
	{
		// Encoding.Unicode decodes UTF-16 little-endian at two bytes per character, so 64 bytes
		// give 32 chars. ReadBytes returns fewer bytes if the stream ends first.
		byte[] value       = reader.ReadBytes(nSize);

		return Encoding.Unicode.GetString(value).ToCharArray();
	}

	public static string NetCharToString( char[] strName )
	{
		int  i             = 0;
		// Copies up to the first NUL. An array with no NUL is copied whole, and an empty array
		// gives an empty string.
		for(i = 0; i < strName.Length; i++)
		{
			if( strName[i] == 0 )
			{
				break;
			}
		}

		var chars          = new char[i];
		for(int j = 0; j < i; j++) 
		{
			chars[j]       = strName[j];
		}

		return new string( chars);
	}

	public static tagThisWeekRankData ReadThisWeekRankInfo( System.IO.BinaryReader reader )
	{
		tagThisWeekRankData Info;

		// Reads 96 bytes in the row's field order, with the nickname taking
		// COMM.BM_BUFLEN_NICKNAME*2 = 64 bytes.
		Info.nRank					= reader.ReadInt32();
		Info.nUserID				= reader.ReadInt32();
		Info.szNickName				= ReadChars(reader, COMM.BM_BUFLEN_NICKNAME * 2);
		Info.nKillMonsters			= reader.ReadInt32();
		Info.nChallengeState		= reader.ReadInt32();
		Info.llChallengeID			= reader.ReadInt64();
		Info.nChallengeKillMonsters				= reader.ReadInt32();
		Info.nChallengeOpponentKillMonsters		= reader.ReadInt32();

		return Info;
	}

	
	public static tagLastWeekRankData ReadLastWeekRankInfo( System.IO.BinaryReader reader )
	{
		tagLastWeekRankData Info;
		
		// Reads 80 bytes, the same layout as tagLastWeekRankData.
		Info.nRank					= reader.ReadInt32();
		Info.nUserID				= reader.ReadInt32();
		Info.szNickName				= ReadChars(reader, COMM.BM_BUFLEN_NICKNAME * 2);
		Info.nKillMonsters			= reader.ReadInt32();
		Info.nAwardGoldCoin			= reader.ReadInt32();
		return Info;
	}
}
