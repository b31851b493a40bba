/*
 * Provides the shared buffer lengths and the header that starts every message, whose fields add up
 * to 2+1+1+1+1+2 = 8 bytes.
 */
using System.Runtime.InteropServices;

public class COMM
{
	public const int	BM_BUFLEN_UUID				=		0x00000080;
	public const int	BM_BUFLEN_NICKNAME			=		0x00000020;
};

[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public struct BMHEADER  
{
    public ushort wLength;
    public byte byVersion;
    public byte byData;
    public byte byHeaderLength;
    public byte byCRC;
    public ushort wType;

    /// <summary>
    /// wLength receives the whole message length, header included, as each message constructor
    /// computes it.
    /// </summary>
    public BMHEADER( ushort nDataLenght, ushort nType )
    {
        wLength = nDataLenght; 
        byVersion = 0x00;  
        byData	= 0x00;  
        byHeaderLength = (byte)BMHEADER.SizeOf(); 
        byCRC  = 0x00;  
        wType  = nType; 
    }
	
    public static ushort SizeOf()
    {
        return 0x08;
    }
};
