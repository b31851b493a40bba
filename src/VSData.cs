/*
 * Holds sample challenge and ranking tables in static fields. Every VSData Awake rebuilds them, so
 * any screen that reads them sees the data from the latest Awake. The two rank numbers are fixed
 * at 100 and 200 and are exposed only through read-only properties.
 */
using UnityEngine;

public class VSData : MonoBehaviour {
	public struct ChallengeInfo
	{
		public string rivalNickName;
		public int rivalKillNPCNum;
		public int myKillNPCNum;
	}

	public enum ChallengeStatus
	{
		SendChallenge,    //发起挑战
		AcceptChallenge,  //接受挑战
		WaitingChallenge, //等待挑战
	}

	public struct Ranking
	{
		public string nickName;
		public int killNPCNum;
		public ChallengeStatus challengeStatus;
	}

	public struct RewardRanking
	{
		public string nickName;
		public int killNPCNum;
		public int reward;
	}

    public static ChallengeInfo[] MyChallenge;
    public static Ranking[] TheRanking;
    public static RewardRanking[] TheRewardRanking;

	public static int MyRewardRaningNumber
	{
		get{ return m_myRewardRaningNumber;}
	}
	public static int MyRankingNumber 
	{
		get{ return m_myRankingNumber;}
	}

	static int m_myRewardRaningNumber;
	static int m_myRankingNumber;
	

	static void initData()
	{
		m_myRewardRaningNumber = 100;
		m_myRankingNumber = 200;

		//***********构造挑战数据***********//
		MyChallenge = new ChallengeInfo[20];
		// Entries cycle through five kill-count patterns keyed by i % 5. For example, i = 7 falls
		// in case 2, giving my count 8 and a rival count of 7. Each rival name is "hero" followed
		// by the index.
		for(int i=0;i<20;i++)
		{
			switch(i%5)
			{
			case 0:
				MyChallenge[i].myKillNPCNum = i;
				MyChallenge[i].rivalKillNPCNum = -1;
				break;
			case 1:
				MyChallenge[i].myKillNPCNum = -1;
				MyChallenge[i].rivalKillNPCNum = i;
				break;
			case 2:
				MyChallenge[i].myKillNPCNum = i+1;
				MyChallenge[i].rivalKillNPCNum = i;
				break;
			case 3:
				MyChallenge[i].myKillNPCNum = i+1;
				MyChallenge[i].rivalKillNPCNum = i+2;
				break;
			case 4:
				MyChallenge[i].myKillNPCNum = i+2;
				MyChallenge[i].rivalKillNPCNum = i+2;
				break;
			default:
				break;
			}
			MyChallenge[i].rivalNickName = "hero"+i.ToString();
		}
		//***********构造挑战数据***********//

		//***********构造排行数据***********//
		TheRanking = new Ranking[21];
		for(int i=0 ;i<21 ;i++)
		{
			// Challenge status repeats Accept, Send, Waiting as i runs 0, 1, 2. Kill counts rise
			// from 100 by one per entry.
			switch(i%3)
			{
			case 0:
				TheRanking[i].challengeStatus = ChallengeStatus.AcceptChallenge;
				break;
			case 1:
				TheRanking[i].challengeStatus = ChallengeStatus.SendChallenge;
				break;
			case 2:
				TheRanking[i].challengeStatus = ChallengeStatus.WaitingChallenge;
				break;
			default:
				break;
			}
			TheRanking[i].killNPCNum = 100 + i;
			TheRanking[i].nickName = "hero"+i.ToString();
		}
		//***********构造排行数据***********//

		//***********构造奖金排行数据***********//
		TheRewardRanking = new RewardRanking[21];
		// All 21 reward rows use 1000 plus the index for both the kill count and the reward.
		for(int i=0 ;i<21 ;i++)
		{
			TheRewardRanking[i].nickName = "hero"+i.ToString();
			TheRewardRanking[i].killNPCNum = 1000+i;
			TheRewardRanking[i].reward = 1000+i;
		}
		//***********构造奖金排行数据***********//
	}
	void Awake()
	{
		initData();
	}
	// Use this for initialization
	void Start () 
	{
        
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
