/*
 * Splits the x axis between six scene markers into five equal bands, then maps an object's x
 * position to a band index. For attacks, it also maps the band to a damage multiplier. Start must
 * run first, because it finds the markers and fills the band edges.
 */
using UnityEngine;

public class AttackResultDetection : MonoBehaviour 
{
	private const int MAX_POINT = 6; 
	
	// 设存储碰撞检测位置的数组(x)
	private Transform[] DectectionPoint = new Transform[ MAX_POINT ];
	
	private float[] CoinDectectionPoint = new float[ MAX_POINT ];
	private float[] NpcDectectionPoint = new float[ MAX_POINT ];
	
	// Use this for initialization
	void Start () 
	{
		// load cube
		for( int i = 0; i < MAX_POINT; i++ )
		{
			string strDir = "CollisionModles/AttackResultDetection/AIDetectionPoint" + ( i + 1);
			DectectionPoint[i] = GameObject.Find( strDir ).transform;
		}
		
		// Step is a fifth of the span. With marker 2 at x 0 and marker 5 at x 5, the edges come
		// out as 0, 1, 2, 3, 4, 5.
		float DetalDistance = ( DectectionPoint[4].transform.position.x - DectectionPoint[1].transform.position.x ) / (MAX_POINT-1);
		for( int i = 0; i < MAX_POINT; i++ )
		{
		  CoinDectectionPoint[i] = DectectionPoint[1].transform.position.x + DetalDistance * i;
		}
		
		// The edges used for lookups span marker 1 to marker 6 and assume that marker 6 has the
		// larger x.
		DetalDistance = ( DectectionPoint[5].transform.position.x - DectectionPoint[0].transform.position.x ) / (MAX_POINT-1);
		for( int i = 0; i < MAX_POINT; i++ )
		{
			NpcDectectionPoint[i] = DectectionPoint[0].transform.position.x + DetalDistance * i;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public int CaculateAttackResult( Transform Obj, out float fHurt )
	{
		int nNO = -1;
		fHurt = 0;
		// A band's lower edge is exclusive and its upper edge inclusive. With edges 0 to 5, x 2.5
		// falls in band 2 with 1.25 hurt. An x at or below the first edge, or past the last,
		// returns -1 with fHurt 0.
		for( int i = 0; i < MAX_POINT-1; i++ )
		{
			if( Obj.position.x > NpcDectectionPoint[i] )
			{
				if( Obj.position.x <= NpcDectectionPoint[i+1] )
				{
					nNO = i;
				    switch( nNO )
					{
					    case 0:
						{
							fHurt = 0.75f;
							break;
						}
						case 1:
						{
							fHurt = 1f;
							break;
						}
						case 2:
						{
							fHurt = 1.25f;
							break;
						}
						case 3:
						{
							fHurt = 1f;
							break;
						}
						case 4:
						{
							fHurt = 0.75f;
							break;
						}
					}
					
					break;
				}
			}
		}
		return nNO;
	}
	
	/// <summary>
	/// Same banding as CaculateAttackResult without the multiplier; the result is -1 outside the
	/// range.
	/// </summary>
	public int CaculateCoinReturnResult( Transform Obj )
	{
		int nNO = -1;
		for( int i = 0; i < MAX_POINT-1; i++ )
		{
			if( Obj.position.x > NpcDectectionPoint[i] )
			{
				if( Obj.position.x <= NpcDectectionPoint[i+1] )
				{
					nNO = i;
					break;
				}
			}
		}
		
		return nNO;
	}
}
