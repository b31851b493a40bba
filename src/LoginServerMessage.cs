/*
 * Holds the login-server exchange that asks where a game server is. The request carries a game id
 * and a UUID buffer, and the reply carries a port, an IP character buffer and a data block, both
 * tagged LOGIN_USER_QUERY_GAME_SERVER_POS.
 */
using System;

internal struct tagReqLoginUserQueryGameServerPos
{
	public BMHEADER    			header;
	public int           		nGameID;
	public byte[]               szUUID;
	
	public tagReqLoginUserQueryGameServerPos(bool bInit)
	{
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int) + COMM.BM_BUFLEN_UUID*2),
		                                           NetComment.LOGIN_USER_QUERY_GAME_SERVER_POS );
		nGameID                    = 0x00000000;
		szUUID                     = new byte[COMM.BM_BUFLEN_UUID*2];
	}
}

[System.Serializable]
public struct tagAckLoginUserQueryGameServerPos
{
	public BMHEADER				header;
	public int					nPort;
	public char[]               szIP;
	public byte[]               btData;

    public tagAckLoginUserQueryGameServerPos(bool bInit)
    {
		// 8 + 4 + 16*2 + 64*2 = 172 bytes, with the IP counted as 16 two-byte characters.
		header                     = new BMHEADER( (ushort)(BMHEADER.SizeOf() + sizeof(int)+ 16*2 + 64*2),
               					                     NetComment.LOGIN_USER_QUERY_GAME_SERVER_POS );
		nPort                      = 0x0000000;
		szIP                       = new char[16*2];
		btData                     = new byte[64*2];
	}
};
