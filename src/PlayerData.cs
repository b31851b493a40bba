/*
 * Holds player progression in static fields that outlive any single instance. This covers levels 1
 * to 30 with experience thresholds from a cubic formula, the current level and progress fraction,
 * coin counts, and login and challenge data. Awake runs Init only while the level is still unset,
 * so an existing state is not reset. AddExperience adds or removes experience and recomputes the
 * level, the surrounding thresholds and the fraction. It relies on the table that Init builds, so
 * Init must run first.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    public const int MAX_LEVEL = 30;

    public struct LoginUserData_T
    {
        public string m_strMachineName;
        public string m_strUserName;
        public string m_strNickName;
        public string m_strPassWord;
        public int m_nUserId;
        public int m_nTotalSignInCount;
    }

    public struct ChallengeInfo
    {
        public int  nUserID;
        public int  nOpponentUserID;
        public long llChallengeID;

        public bool   m_bIsChallenge;
        public string m_strChallengeAccpperUserName;
    };

    public struct PlayerData_T
    {
        public int  nCurExperience;
        public int  nNexLevelExperience;
        public int  nCurLevel;
        public int  nCurLevelBaseExperience;
        public float fLevePercent;
        public int  m_nMyCoins;
        public int  m_nPoolCoins;
    }

    public static LoginUserData_T m_tagLoginUserData;
    public static ChallengeInfo g_challengeInfo;
    public static PlayerData_T  g_tagPlayerData;
    /// <summary>
    /// Entry i is the total experience needed to reach level i+2. At level L, the next threshold is
    /// entry L-1 and the base is entry L-2.
    /// </summary>
    static int[  ]               g_ListLeveExeperience = null;
    
	// Use this for initialization
	void Awake ()
    {
        if (g_tagPlayerData.nCurLevel <= 0)
        {
            Init();
        }
	}

    public static void Init()
    {
        g_ListLeveExeperience = new int[MAX_LEVEL];
        //calculate experience of every level
        for (int i = 0; i < MAX_LEVEL; i++)
        {
            // Every level's threshold is computed once here.
            g_ListLeveExeperience[i] = GetLevelExperience(i + 1);
        }
       
        g_tagPlayerData.nCurExperience =0;
        g_tagPlayerData.nNexLevelExperience = g_ListLeveExeperience[0];
        g_tagPlayerData.nCurExperience = 0;
        g_tagPlayerData.nCurLevel = 1;
        g_tagPlayerData.fLevePercent = CalculateLevelPercent();
        // The pool starts with 500 coins on each Init.
        g_tagPlayerData.m_nPoolCoins = 500;
    }
	
	// Update is called once per frame
	void Update ()
    {		
	}

    // Use this for initialization
    void Start()
    {

    }

    static int GetLevelExperience(int nLevel)
    {
        // Level 1 gives 8·2·1·1+100 = 116, level 2 gives 8·3·4+100 = 196 and level 3 gives 388, so
        // the thresholds rise strictly.
        return ((8 * (nLevel + 1) * nLevel * nLevel) + 100); 
    }

    public static bool AddExperience(int nEXP)
    {
        bool bLevelUp = false;

        g_tagPlayerData.nCurExperience += nEXP;
        if (nEXP >= 0)
        {
            // The loop allows several level-ups at once. From level 1 with 0 experience, adding
            // 200 passes 116 (level 2) and then 196 (level 3), stops below 388, and gives a
            // fraction of (200−196)/(388−196) ≈ 0.02.
            while (g_tagPlayerData.nCurExperience >= g_tagPlayerData.nNexLevelExperience)
            {
                int nNexLevel = g_tagPlayerData.nCurLevel;
                // At level 30 the table has no further threshold, so the method returns at once,
                // and the fraction is not recomputed on this path.
                if (nNexLevel >= MAX_LEVEL)
                {
                    return bLevelUp;   //arrived max level
                }

                g_tagPlayerData.nCurLevelBaseExperience = g_ListLeveExeperience[nNexLevel - 1];
                g_tagPlayerData.nNexLevelExperience = g_ListLeveExeperience[nNexLevel];
                g_tagPlayerData.nCurLevel++;
                bLevelUp = true;
            }
            g_tagPlayerData.fLevePercent = CalculateLevelPercent();
        }
        else
        {
            // Finds the first level whose threshold is still above the current experience. If
            // experience is above every threshold, the level stays as it is.
            for (int i = 0; i < MAX_LEVEL; i++)
            {
                // For example, at level 3 with 200 experience, losing 100 leaves 100, which is
                // below 116, so the level becomes 1 with next 116 and base 0.
                if (g_tagPlayerData.nCurExperience < g_ListLeveExeperience[i])
                {
                    g_tagPlayerData.nCurLevel = i + 1;
                    g_tagPlayerData.nNexLevelExperience = g_ListLeveExeperience[i];
                    g_tagPlayerData.nCurLevelBaseExperience = i > 0 ? g_ListLeveExeperience[i - 1] : 0;
                    break;
                }
            }
            g_tagPlayerData.fLevePercent = CalculateLevelPercent();
        }

        return bLevelUp;
    }

    static float CalculateLevelPercent()
    {
        // Gives the progress through the current level as a fraction. The divisor is the gap
        // between adjacent thresholds, which is positive once a level's thresholds are set.
        return (float)(g_tagPlayerData.nCurExperience - g_tagPlayerData.nCurLevelBaseExperience) / 
            (float)(g_tagPlayerData.nNexLevelExperience - g_tagPlayerData.nCurLevelBaseExperience);
    }
}
