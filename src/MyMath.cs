/*
 * Makes weighted random draws for a lucky-star wheel, a challenge wheel, a mushroom wheel and
 * random events. Start fills static cumulative tables in which each entry's nPercentage is the
 * running upper bound of its bucket and entry zero holds -1 as a floor. Each draw method picks an
 * integer below the last bound and scans for the bucket that holds it, and the item and mushroom
 * draws also record that bucket in GlobalStatistics. Only Start fills the tables, so a draw made
 * before any instance has started finds all-zero bounds and returns -1.
 */
using System;
using UnityEngine;

public class MyMath : MonoBehaviour
{
	/// <summary>
	/// One bucket of a wheel table: the angle returned when it is drawn and the cumulative upper
	/// bound that ends it.
	/// </summary>
	private struct AnglePercentage_T
	{
        public AnglePercentage_T(int Item, float Angle, int Percentage)
        {
            nTtem = Item;
            fAngle = Angle;
            nPercentage = Percentage;
        }

		public float	fAngle;
		public int		nTtem;
		public int 		nPercentage;
	}
	
	/// <summary>
	/// One event bucket: the event index returned and its cumulative upper bound.
	/// </summary>
	struct EventPercentage_T
	{
		public EventPercentage_T(int Index, int Percentage)
		{
			nIndex = Index;
			nPercentage = Percentage;
		}
		
		public int		nIndex;
		public int	 	nPercentage;
	}
	/// <summary>
	/// Also used as the angle of the last item bucket.
	/// </summary>
	private const 	float m_fDeltaUnit = 30.0f;
	private const 	int ItemPercentageLuckRound = 12;
	private const 	int ChallengPercentageLuckRound = 12;
	private const 	int MushRoomPercentageLuckRound = 11;
	private const	int RandomEventMaxCount = 6;
	
	/// <summary>
	/// Each table has one more entry than its bucket count because entry zero is the lower floor.
	/// </summary>
	private static AnglePercentage_T[] m_tagAnglePercentage = new AnglePercentage_T[ItemPercentageLuckRound+1];
	private static AnglePercentage_T[] m_tagChallengAnglePercentage = new AnglePercentage_T[ChallengPercentageLuckRound+1];
	private static AnglePercentage_T[] m_tagMushRoomPercentage = new AnglePercentage_T[MushRoomPercentageLuckRound+1];
	private static EventPercentage_T[] m_tagEventPercentage = new EventPercentage_T[RandomEventMaxCount+1];
	
	// Use this for initialization
	void Start () 
	{
		m_tagAnglePercentage[0] = new AnglePercentage_T(-1, -1,	-1);
		m_tagAnglePercentage[1] = new AnglePercentage_T( 0,  0,		130);
		m_tagAnglePercentage[2] = new AnglePercentage_T( 0,  330,	250);
		m_tagAnglePercentage[3] = new AnglePercentage_T( 0,  300,	380);
		m_tagAnglePercentage[4] = new AnglePercentage_T( 0,  270,	450);
		m_tagAnglePercentage[5] = new AnglePercentage_T( 0,  240,	530);
		m_tagAnglePercentage[6] = new AnglePercentage_T( 0,  210,	680);
		m_tagAnglePercentage[7] = new AnglePercentage_T( 0,  180,	770);
		m_tagAnglePercentage[8] = new AnglePercentage_T( 0,  150,	810);
		m_tagAnglePercentage[9] = new AnglePercentage_T( 0,  120,	838);
		m_tagAnglePercentage[10] = new AnglePercentage_T(0,  90,	988);
		m_tagAnglePercentage[11] = new AnglePercentage_T(0, 60, 996);
		// Bounds must rise. The last entry's bound sets the draw range, here 0 to 999, so this
		// bucket covers 997 to 999.
		m_tagAnglePercentage[ItemPercentageLuckRound] = new AnglePercentage_T(0, m_fDeltaUnit, 1000);
		
		
		m_tagChallengAnglePercentage[0] = new AnglePercentage_T(-1, -1,	-1);
		m_tagChallengAnglePercentage[1] = new AnglePercentage_T( 0,  0,		130);
		m_tagChallengAnglePercentage[2] = new AnglePercentage_T( 0,  330,	260);
		m_tagChallengAnglePercentage[3] = new AnglePercentage_T( 0,  300,	390);
		m_tagChallengAnglePercentage[4] = new AnglePercentage_T( 0,  270,	460);
		m_tagChallengAnglePercentage[5] = new AnglePercentage_T( 0,  240,	540);
		m_tagChallengAnglePercentage[6] = new AnglePercentage_T( 0,  210,	690);
		m_tagChallengAnglePercentage[7] = new AnglePercentage_T( 0,  180,	780);
		m_tagChallengAnglePercentage[8] = new AnglePercentage_T( 0,  150,	820);
		m_tagChallengAnglePercentage[9] = new AnglePercentage_T( 0,  120,	850);
		m_tagChallengAnglePercentage[10] = new AnglePercentage_T(0,  90,	1000);
		m_tagChallengAnglePercentage[11] = new AnglePercentage_T(0, 60, 1000);
		m_tagChallengAnglePercentage[ChallengPercentageLuckRound] = new AnglePercentage_T(0, m_fDeltaUnit, 1000);
		
		m_tagMushRoomPercentage[0] = new AnglePercentage_T(	-1,  -1, 	-1);
		// Mushroom draws fall from 0 to 99; the first bucket covers 0 to 8 because the floor is
		// -1.
		m_tagMushRoomPercentage[1] = new AnglePercentage_T( 0,	0, 		8);
		m_tagMushRoomPercentage[2] = new AnglePercentage_T( 0,	450, 	16);
		m_tagMushRoomPercentage[3] = new AnglePercentage_T( 0,	420, 	24);
		m_tagMushRoomPercentage[4] = new AnglePercentage_T( 0,	390, 	29);
		m_tagMushRoomPercentage[5] = new AnglePercentage_T( 0,	360, 	34);
		m_tagMushRoomPercentage[6] = new AnglePercentage_T( 0,	330, 	49);
		m_tagMushRoomPercentage[7] = new AnglePercentage_T( 0,	300, 	64);
		m_tagMushRoomPercentage[8] = new AnglePercentage_T( 0,	270, 	79);
		m_tagMushRoomPercentage[9] = new AnglePercentage_T( 0,	240, 	88);
		m_tagMushRoomPercentage[10] = new AnglePercentage_T(0,	210,	92);
		m_tagMushRoomPercentage[MushRoomPercentageLuckRound]	= new AnglePercentage_T(0,	180,	100);
		
		
		// With draws from 0 to 99, index 0 gets 21 outcomes (0 to 20), indices 1 to 3 get 20 each,
		// index 4 gets 10 and index 5 gets 9.
		m_tagEventPercentage[0] = new EventPercentage_T(-1, -1);
		m_tagEventPercentage[1] = new EventPercentage_T( 0, 20);
		m_tagEventPercentage[2] = new EventPercentage_T( 1, 40);
		m_tagEventPercentage[3] = new EventPercentage_T( 2, 60);
		m_tagEventPercentage[4] = new EventPercentage_T( 3, 80);
		m_tagEventPercentage[5] = new EventPercentage_T( 4, 90);
		m_tagEventPercentage[RandomEventMaxCount] = new EventPercentage_T( 5, 100);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public static float RandomLuckStarItemPercent (out int nRandomNumb)
	{
		nRandomNumb = -1;
		int n = 0;
		int nPercent = m_tagAnglePercentage[ItemPercentageLuckRound].nPercentage;
		n = UnityEngine.Random.Range(0, nPercent);
		for (int i = 0; i<ItemPercentageLuckRound; ++i)
		{
			// Buckets run from just above the lower bound up to and including the upper one. A
			// draw of 200 fails the first bucket (bound 130) and lands in the second (130 to 250),
			// so nRandomNumb is 1, the statistics get bucket 2 and the angle 330 is returned.
			if ((n > m_tagAnglePercentage[i].nPercentage) && (n <= m_tagAnglePercentage[i+1].nPercentage))
			{
                GlobalStatistics.m_tagStatisticsData.nCurLuckNumber = i+1;
				nRandomNumb = i;
				StatisticsTest(i+1);
				return m_tagAnglePercentage[i+1].fAngle;
			}
		}
		// Reached only when no bucket matches, as with unfilled tables.
		return -1.0f;
	}
	
	/// <summary>
	/// Runs the same scan over the challenge table, but records nothing in the statistics.
	/// </summary>
	public static float ChallengeRandomLuckStarPercent (out int nRandomNumb)
	{
		nRandomNumb = -1;
		int n = 0;
		int nPercent = m_tagChallengAnglePercentage[ChallengPercentageLuckRound].nPercentage;
		n = UnityEngine.Random.Range(0, nPercent);
		for (int i = 0; i<ChallengPercentageLuckRound; ++i)
		{
			if ((n > m_tagChallengAnglePercentage[i].nPercentage) && (n <= m_tagChallengAnglePercentage[i+1].nPercentage))
			{
				nRandomNumb = i;
				return m_tagChallengAnglePercentage[i+1].fAngle;
			}
		}
		return -1.0f;
	}
	
	/// <summary>
	/// Like the item draw, it records the 1-based bucket as the current luck number and in the
	/// counters before returning its angle.
	/// </summary>
	public static float RandomMushRooPercent (out int nRandomNumb)
	{
        nRandomNumb = -1;
		int n = 0;
		int nPercent = m_tagMushRoomPercentage[MushRoomPercentageLuckRound].nPercentage;
		n = UnityEngine.Random.Range(0, nPercent);
		for (int i = 0; i<MushRoomPercentageLuckRound; ++i)
		{
			if ((n > m_tagMushRoomPercentage[i].nPercentage) && (n <= m_tagMushRoomPercentage[i+1].nPercentage))
			{
                GlobalStatistics.m_tagStatisticsData.nCurLuckNumber = i+1;
				nRandomNumb = i;
				StatisticsTest(i+1);
				return m_tagMushRoomPercentage[i+1].fAngle;
			}
		}
        return -1.0f;
	}
	
	/// <summary>
	/// Maps a 1-based bucket number to one luck counter; a number with no case changes nothing.
	/// </summary>
	private static void StatisticsTest (int nIndex)
	{
		switch (nIndex)
		{
		case 1:
			GlobalStatistics.m_tagLuckData.nLightningCount++;		//雷击
			break;
		case 2:
			GlobalStatistics.m_tagLuckData.nVenomCount++;			//毒碰
			break;
		case 3:
			GlobalStatistics.m_tagLuckData.nFlameCount++;			//火烤
			break;
		case 4:
			GlobalStatistics.m_tagLuckData.nDeathCount++;			//致命
			break;
		case 5:
			GlobalStatistics.m_tagLuckData.nDoubleCoin++;			//幸运币
			break;
		case 6:
			GlobalStatistics.m_tagLuckData.nCoinX12Count++;			//幸运币X12
			break;
		case 7:
			GlobalStatistics.m_tagLuckData.nJackpot20Count++;		//大奖X20
			break;
		case 8:
			GlobalStatistics.m_tagLuckData.nJackpot30Count++;		//大奖X30
			break;
		case 9:
			GlobalStatistics.m_tagLuckData.nCoinX2Count++;			//钮币自动X2
			break;
		case 10:
			GlobalStatistics.m_tagLuckData.nCoinX4Count++;			//钮币自动X4
			break;
		case 11:
			GlobalStatistics.m_tagLuckData.nCoinX6Count++;		//钮币自动X6
			break;
		case 12:
			GlobalStatistics.m_tagLuckData.nBonusCount++;		//特约小奖
			break;
		case 13:
			GlobalStatistics.m_tagLuckData.nJackpot50Count++;		//大奖X50
			break;
		case 14:
			GlobalStatistics.m_tagLuckData.nJackpot100Count++;		//大奖X100
			break;
		}
	}
	
	/// <summary>
	/// Returns the event's nIndex, not its bucket position, or -1 if no bucket matches.
	/// </summary>
	public static int RandomEvent ()
	{
		int n = 0;
		int nPercent = m_tagEventPercentage[RandomEventMaxCount].nPercentage;
		n = UnityEngine.Random.Range(0, nPercent);
		for (int i = 0; i<RandomEventMaxCount; ++i)
		{
			if ((n > m_tagEventPercentage[i].nPercentage) && (n <= m_tagEventPercentage[i+1].nPercentage))
			{
				return m_tagEventPercentage[i+1].nIndex;
			}
		}
		return -1;
	}
}
