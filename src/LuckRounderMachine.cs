/*
 * Runs a spinning prize wheel and hands out its prizes. Each queued spin in m_nLuckCount passes
 * through a fixed state sequence in LuckRounderAnimationUpdate. LuckGo first picks a target angle
 * and a prize index. The wheel then turns about its y axis through timed acceleration,
 * constant-speed and deceleration phases. Finally CreateAward spawns item prefabs, drops grids of
 * coin rigidbodies, or fills the CoinRain queue from the cash pool, and records each award in
 * GlobalStatistics. Start finds the shared scene objects that all later calls depend on and may
 * lay down an initial coin grid.
 */
using UnityEngine;

public class LuckRounderMachine : MonoBehaviour
{
    /// <summary>
    /// States advance in the order listed. Stop returns to Normal instead of BornAward in the
    /// UserGuide scene.
    /// </summary>
    public enum LuckRounderAnimState
    {
        Normal          = 0,
        SpeedUp         = 1,
        UniformVelocity = 2,
        SlowDown        = 3,
        Stop            = 4,
        BornAward       = 5,
    }
    /*转盘加速时的最大角度*/
    private const float _MAX_ACCELERATE_ANGLE           = 360.0f;
    /*速度变化函数中的最大加速度时间*/
    private const float _MAX_ACCELERATED_TIME           = 2.0f;
    /*速度变化函数中的最大匀速速度时间*/
    private const float _MAX_UNIFORMVELOCITY_TIME       = 2.0f;
    /*变化位置的固定速度*/
    private float m_fConstSpeed                         = 360.0f;
    /*加速的固定速度*/
    private const float m_fAcceleratedSpeed             = 180.0f;
    /// <summary>
    /// Spacing of the coin spawn grid, used both as the x step between columns and as the z step
    /// between rows.
    /// </summary>
    private const float m_fDeltaDistance                = 0.28233f;

    /// <summary>
    /// Spawn points for prizes. Item prizes 0 to 4 use a random entry, and prize 9 always uses
    /// entry 2, so the array needs at least three entries.
    /// </summary>
    public UnityEngine.Transform[] m_AwardBornPoint;

    private float m_fLuckTime;
    private float m_fSpeed;
    private float m_fAccelerateAngle;
    private float m_fLuckAngle;
    private float m_fOldLuckAngle;
    /// <summary>
    /// Prize prefabs by index. Entries 0 to 4 and 9 are spawned directly, and entry 8 supplies the
    /// rigidbody cloned for every coin grid.
    /// </summary>
    public GameObject[] m_ItemAwardObj = new GameObject[10];
    /// <summary>
    /// Spawn positions of the 6 by 6 coin grid. Prize grids use rows 0 and 1, and the initial fill
    /// uses rows 2 to 5.
    /// </summary>
    private Vector3[,] m_lstCoinBorinPoints = new Vector3[MaxZ, MaxZ];
    private LuckRounderAnimState m_eLuckRounderAnimState = LuckRounderAnimState.Normal;

    /// <summary>
    /// Spins still to run. Each finished spin subtracts one, and a new spin starts from Normal
    /// whenever the count is above zero.
    /// </summary>
    private int m_nLuckCount;
    /// <summary>
    /// Prize index chosen by LuckGo and handed to CreateAward when the spin ends.
    /// </summary>
    private int m_nLuckIndex;
    const int MaxZ = 6;
    private AudioSource m_AudioClip;

    public Transform m_FirstBorinPoint;

    /// <summary>
    /// Set from m_ItemAwardObj[8] in InityConiMarix, which Start always calls, so AwardCoinMarix
    /// depends on Start having run.
    /// </summary>
    Rigidbody CoinRigidbody;

    private GameEventBoard m_clsGameEventBoard;

    private int m_nCurIndex;
        
    private CoinRain m_clsCoinRain;
    private GameObject m_objItemsRoot;

	// Use this for initialization
	void Start () 
    {
        m_clsGameEventBoard = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/EventBoard").GetComponent<GameEventBoard>();
        m_clsCoinRain = GameObject.Find("CollisionModles/CoinPoolRainPoint/Moveroot").GetComponent<CoinRain>();
        if (!m_AudioClip)
        {
            m_AudioClip = GameObject.Find("3DSound/Machine/LuckRound").GetComponent<AudioSource>();
        }
        GlobalClass.UpdateSoundVolume(m_AudioClip);

        m_objItemsRoot = GameObject.Find("ItemsRoot");

        // When the scene is Game1 and ScenceRecorder.IsExitScenceFile returns true, the initial
        // 24-coin fill is skipped. Every other case creates it.
        if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1 && ScenceRecorder.IsExitScenceFile())
        {
            InityConiMarix(false);
        }
        else
        {
            InityConiMarix(true);
        }
    }
	
	void Update () 
    {
        LuckRounderAnimationUpdate();

        // Debug shortcuts: they act only in the debug mode that F1 switches on.
        if (GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.T))
        {
            // Lays down another 24-coin grid and adds 24 more to the award statistics.
            InityConiMarix(true);
        }

        if (GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha1))
        {
            m_clsCoinRain.AddCoin(100);
        }

        if (GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha2))
        {
            m_clsCoinRain.AddCoin(500);
            CreateAward(9);
        }

        if (GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha3))
        {
            CreateAward(10);
        }

        if (GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha4))
        {
            CreateAward(5);
            // s_nIndex steps through 0 to 13 and wraps, so indices 12 and 13 also reach
            // CreateAward, where they only record a Base_Coin award.
            CreateAward(s_nIndex);
            s_nIndex ++;
            if (s_nIndex > 13)
            {
                s_nIndex = 0;
            }
        }

        if (GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha5))
        {
            CreateAward(s_nIndex);
            s_nIndex++;
            if (s_nIndex > 13)
            {
                s_nIndex = 0;
            }
        }
	}
    /// <summary>
    /// Static, so the debug cycle position is shared by all instances.
    /// </summary>
    static int s_nIndex = 0;

    public LuckRounderAnimState GetCurState()
    {
        return m_eLuckRounderAnimState;
    }

    
    /// <summary>
    /// Luckys the rounder animation update - 转盘加速减速的公式动画.
    /// </summary>
    /// <returns>The rounder animation update.</returns>
    int LuckRounderAnimationUpdate()
    {
        /*先向上抛，再匀速移动，再往下减速，刚刚停止*/
        switch (m_eLuckRounderAnimState)    
        {
            /*正常状态*/
            case LuckRounderAnimState.Normal:
            {
                // Queued spins run back to back. A spin added during another one starts as soon as
                // the state returns to Normal.
                if (m_nLuckCount > 0)
                {
                    LuckGo();  
                }
            }
            break;
            /*加速朝上状态*/
            case LuckRounderAnimState.SpeedUp:
            {
                m_fLuckTime += Time.deltaTime;
                // The angle grows as 90·t² from where the last spin stopped. After 2 seconds the
                // wheel has turned 360 degrees more, and its rate, 180·t, has reached 360 degrees
                // per second.
                m_fAccelerateAngle = 90.0f * m_fLuckTime * m_fLuckTime + m_fOldLuckAngle;
                this.gameObject.transform.rotation = Quaternion.Euler(0, m_fAccelerateAngle, 0);
                if (m_fLuckTime >= _MAX_ACCELERATED_TIME)
                {
                    // Taking 180·t at the moment t passes 2 matches the end rate of the
                    // acceleration curve.
                    m_fSpeed = m_fAcceleratedSpeed * m_fLuckTime;
                    m_fLuckTime = 0;
                    m_eLuckRounderAnimState = LuckRounderAnimState.UniformVelocity;
                }
            }
            break;
            /*匀速状态*/
            case LuckRounderAnimState.UniformVelocity:
            {
                m_fLuckTime += Time.deltaTime;
                // The wheel turns at that constant rate for 2 seconds, about 720 degrees.
                m_fAccelerateAngle = m_fSpeed * m_fLuckTime;
                this.gameObject.transform.rotation = Quaternion.Euler(0, m_fAccelerateAngle, 0);
                if (m_fLuckTime >= _MAX_UNIFORMVELOCITY_TIME)
                {
                    m_fLuckTime = 0;
                    m_fAccelerateAngle = _MAX_ACCELERATE_ANGLE;
                    m_eLuckRounderAnimState = LuckRounderAnimState.SlowDown;
                }
            }
            break;
            /*减速运动*/
            case LuckRounderAnimState.SlowDown:
            {
                m_fLuckTime += Time.deltaTime;
                // The rate here is 360 − 180·t, so the wheel comes to rest at t = 2. Its angle
                // there is 720 − 360 + m_fLuckAngle, exactly one turn past the target, so it rests
                // in the target's pose. For example, a target of 45 ends at 405 degrees.
                m_fAccelerateAngle = m_fConstSpeed * m_fLuckTime - 90.0f * m_fLuckTime * m_fLuckTime + m_fLuckAngle;
                this.gameObject.transform.rotation = Quaternion.Euler(0, m_fAccelerateAngle, 0);
                if(m_fLuckTime >= _MAX_ACCELERATED_TIME)
                {
                    m_fLuckTime = 0;                    
                    // The next spin's acceleration starts from this target angle, which is the
                    // pose the wheel rests in, so it does not jump.
                    m_fOldLuckAngle = m_fLuckAngle ;
                    // The sound started in LuckGo ends with the deceleration phase.
                    m_AudioClip.Stop();
                    m_eLuckRounderAnimState = LuckRounderAnimState.Stop;
                }
            }
            break;
            /*刚刚停止*/
            case LuckRounderAnimState.Stop:
            {
                if (GlobalClass.GetCurScence() != GlobalClass.ScenceName.UserGuide)
                {
                    m_eLuckRounderAnimState = LuckRounderAnimState.BornAward;
                }
                else
                {
                    // No prize is given in the UserGuide scene, but the spin is still counted off.
                    m_nLuckCount --;
                    m_eLuckRounderAnimState = LuckRounderAnimState.Normal;
                }
            }
            break;
            /*生产物品状态*/
            case LuckRounderAnimState.BornAward:
            {
                // The prize is created one frame after the wheel stops, using the index chosen
                // when the spin began.
                CreateAward(m_nLuckIndex);
                m_nLuckCount --;
                m_eLuckRounderAnimState = LuckRounderAnimState.Normal;
            }
            break;
        }
        return 0;
    }

    /// <summary>
    /// Number of spins still queued, including one that is running.
    /// </summary>
    public int GetLuckTime()
    {
        return m_nLuckCount;
    }
    /// <summary>
    /// Overwrites the queue. A running spin still subtracts one when it ends, so the value can drop
    /// below a value set here.
    /// </summary>
    public void SetLuckTime(int Number)
    {
        m_nLuckCount = Number;
    }
    public void AddLuckCount(int nAddCount)
    {
        m_nLuckCount += nAddCount;
    }

    /// <summary>
    /// 开始转动.
    /// </summary>
    private void LuckGo()
    {
        // Clearing the time here makes SpeedUp start exactly at m_fOldLuckAngle.
        m_fLuckTime = 0;
        m_fAccelerateAngle = 0;
        m_eLuckRounderAnimState = LuckRounderAnimState.SpeedUp;
        //1.开始计算转动到哪个物品去
        //2.将角度传给转盘
        if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1)
        {
             // Only Game1 and ChallengesGame pick a new target. In any other scene the previous
             // angle and index are reused.
             m_fLuckAngle = MyMath.RandomLuckStarItemPercent(out m_nLuckIndex);
        }
        else if (GlobalClass.GetCurScence() == GlobalClass.ScenceName.ChallengesGame)
        {
            m_fLuckAngle = MyMath.ChallengeRandomLuckStarPercent(out m_nLuckIndex);
        }

        m_AudioClip.Play();
    }

    /// <summary>
    /// Turns a prize index into its effect. Indices 0 to 4 spawn that item prefab at a random born
    /// point and set its Coin type. Indices 5 to 8 drop coin grids of 2, 4, 6 and 12 coins. Index 9
    /// spawns its prefab at born point 2. Indices 10 and 11 pay 50% or 100% of the player's pool
    /// into the coin rain. Any other index creates nothing and records a Base_Coin award, since
    /// every path ends in GlobalStatistics.AddAwardItem.
    /// </summary>
    public void CreateAward(int nLuckIndex)
    {
        GameObject clsgameObject;
        // This default stays for indices that have no case, and it is what gets recorded for them.
        Coin.ItemType nItemType = Coin.ItemType.Base_Coin;
        Coin clsCoin = null;

        /*创建对应的物品*/
        if (nLuckIndex >= 0 && nLuckIndex <= 4)
        {
            Transform objBornPoint = RandomBornPoint();
            clsgameObject = (GameObject)Instantiate(
                                                    m_ItemAwardObj[nLuckIndex],
                                                    objBornPoint.position,
                                                    objBornPoint.rotation);

            clsgameObject.transform.parent = m_objItemsRoot.transform;

            clsCoin = clsgameObject.GetComponent<Coin>();
        }

        switch (nLuckIndex)
        {
            case 0:
                {
                    nItemType = Coin.ItemType.Lightning_Coin;
                }
                break;
            case 1:
                {
                    nItemType = Coin.ItemType.Venom_Coin;
                }
                break;
            case 2:
                {
                    nItemType = Coin.ItemType.Fire_Coin;
                }
                break;
            case 3:
                {
                    nItemType = Coin.ItemType.Death_Coin;
                }
                break;
            case 4:
                {
                    nItemType = Coin.ItemType.Double_Coin;
                }
                break;
            case 5:
                {
                    AwardCoinMarix(2);
                    nItemType = Coin.ItemType.Two_Coin;
                    m_clsGameEventBoard.EnableItemtEffect(nItemType);
                }
                break;
            case 6:
                {
                    AwardCoinMarix(4);
                    nItemType = Coin.ItemType.Four_Coin;
                    m_clsGameEventBoard.EnableItemtEffect(nItemType);
                }
                break;
            case 7:
                {
                    AwardCoinMarix(6);
                    nItemType = Coin.ItemType.Six_Coin;
                    m_clsGameEventBoard.EnableItemtEffect(nItemType);
                }
                break;
            case 8:
                {
                    AwardCoinMarix(12);
                    nItemType = Coin.ItemType.Twelve_Coin;
                    m_clsGameEventBoard.EnableItemtEffect(nItemType);
                }
                break;
            case 9:
                {
                    Transform objBornPoint = m_AwardBornPoint[2].transform;
                    clsgameObject = (GameObject)Instantiate(
                                                            m_ItemAwardObj[nLuckIndex],
                                                            objBornPoint.position,
                                                            objBornPoint.rotation);

                    clsgameObject.transform.parent = m_objItemsRoot.transform;

                    clsCoin = clsgameObject.GetComponent<Coin>();
                    nItemType = Coin.ItemType.Bonus;
                    m_clsGameEventBoard.EnableItemtEffect(nItemType);
                }
                break;
            case 10:
                {
                    nItemType = Coin.ItemType.LuckPool_50;
                    CashPoolAward(0.5f);
                    m_clsGameEventBoard.EnableItemtEffect(nItemType);
                }
                break;
            case 11:
                {
                    nItemType = Coin.ItemType.LuckPool_100;
                    CashPoolAward(1.0f);
                    m_clsGameEventBoard.EnableItemtEffect(nItemType);
                }
                break;
        }
        // Only indices 0 to 4 and 9 give a spawned Coin whose type must be set. Grid and pool
        // prizes leave this null.
        if (clsCoin)
        {
            clsCoin.SetType(nItemType);
        }
        GlobalStatistics.AddAwardItem(nItemType,true);
    }

    /// <summary>
    /// Caches the coin rigidbody from prefab 8 in every case. If asked, it then clones that
    /// rigidbody at rows 2 to 5 and columns 0 to 5 of the grid, 24 coins, and adds those 24 to the
    /// award statistics.
    /// </summary>
    void InityConiMarix(bool bInitCoin)
    {
        CoinRigidbody = m_ItemAwardObj[8].rigidbody;
        int nIndexFirstEnd = 2;
        if (bInitCoin)
        {
            for (int nIndexRow = nIndexFirstEnd; nIndexRow < MaxZ; nIndexRow++)
            {
                for (int nIndexCloum = 0; nIndexCloum < MaxZ; nIndexCloum++)
                {
                    // Columns step along +x and rows along −z from m_FirstBorinPoint. For example,
                    // row 2, column 3 lands at x + 0.847, z − 0.565.
                    m_lstCoinBorinPoints[nIndexRow, nIndexCloum] = new Vector3(m_FirstBorinPoint.position.x + nIndexCloum * m_fDeltaDistance,
                                                                    m_FirstBorinPoint.position.y,
                                                                    m_FirstBorinPoint.position.z - nIndexRow * m_fDeltaDistance);
                    Rigidbody clsRigidbody = (Rigidbody)Instantiate(CoinRigidbody, m_lstCoinBorinPoints[nIndexRow, nIndexCloum], Quaternion.identity);
                    clsRigidbody.transform.parent = m_objItemsRoot.transform;
                }
            }
            GlobalStatistics.m_tagStatisticsData.nAwardCoins += MaxZ * (MaxZ - nIndexFirstEnd);
        }
    }

    /// <summary>
    /// Drops nCoinCount coin clones in the first grid rows and adds nCoinCount to the award
    /// statistics. A count of 2 uses columns 2 and 3, 3 uses columns 1 to 3, 4 uses columns 1 to 4,
    /// and 6 uses all six. A count of 10 uses columns 0 to 4 of two rows, and 12 uses two full
    /// rows. A count with no case spawns nothing but is still added to the statistics.
    /// </summary>
    void AwardCoinMarix(int nCoinCount)
    {
        switch (nCoinCount)
        {
            case 2:
            {
                // MaxZ − 5 is 1, so the smaller grids fill row 0 only.
                for (int nIndexRow = 0; nIndexRow < MaxZ - 5; nIndexRow++)
                {
                    for (int nIndexCloum = 2; nIndexCloum < MaxZ - 2; nIndexCloum++)
                    {
                        m_lstCoinBorinPoints[nIndexRow, nIndexCloum] = new Vector3(m_FirstBorinPoint.position.x + nIndexCloum * m_fDeltaDistance,
                                                                        m_FirstBorinPoint.position.y,
                                                                        m_FirstBorinPoint.position.z - nIndexRow * m_fDeltaDistance);
                        Rigidbody clsRigidbody = (Rigidbody)Instantiate(CoinRigidbody, m_lstCoinBorinPoints[nIndexRow, nIndexCloum], Quaternion.identity);
                        clsRigidbody.transform.parent = m_objItemsRoot.transform;
                    }
                }
                break;
            }
            case 3:
            {
                for (int nIndexRow = 0; nIndexRow < MaxZ - 5; nIndexRow++)
                {
                    for (int nIndexCloum = 1; nIndexCloum < MaxZ - 2; nIndexCloum++)
                    {
                        m_lstCoinBorinPoints[nIndexRow, nIndexCloum] = new Vector3(m_FirstBorinPoint.position.x + nIndexCloum * m_fDeltaDistance,
                                                                        m_FirstBorinPoint.position.y,
                                                                        m_FirstBorinPoint.position.z - nIndexRow * m_fDeltaDistance);
                        Rigidbody clsRigidbody = (Rigidbody)Instantiate(CoinRigidbody, m_lstCoinBorinPoints[nIndexRow, nIndexCloum], Quaternion.identity);
                        clsRigidbody.transform.parent = m_objItemsRoot.transform;
                    }
                }
                break;
            }
            case 4:
            {
                for (int nIndexRow = 0; nIndexRow < MaxZ - 5; nIndexRow++)
                {
                    for (int nIndexCloum = 1; nIndexCloum < MaxZ - 1; nIndexCloum++)
                    {
                        m_lstCoinBorinPoints[nIndexRow, nIndexCloum] = new Vector3(m_FirstBorinPoint.position.x + nIndexCloum * m_fDeltaDistance,
                                                                        m_FirstBorinPoint.position.y,
                                                                        m_FirstBorinPoint.position.z - nIndexRow * m_fDeltaDistance);
                        Rigidbody clsRigidbody = (Rigidbody)Instantiate(CoinRigidbody, m_lstCoinBorinPoints[nIndexRow, nIndexCloum], Quaternion.identity);
                        clsRigidbody.transform.parent = m_objItemsRoot.transform;
                    }
                }
                break;
            }
            case 6:
            {
                for (int nIndexRow = 0; nIndexRow < MaxZ - 5; nIndexRow++)
                {
                    for (int nIndexCloum = 0; nIndexCloum < MaxZ; nIndexCloum++)
                    {
                        m_lstCoinBorinPoints[nIndexRow, nIndexCloum] = new Vector3(m_FirstBorinPoint.position.x + nIndexCloum * m_fDeltaDistance,
                                                                        m_FirstBorinPoint.position.y,
                                                                        m_FirstBorinPoint.position.z - nIndexRow * m_fDeltaDistance);
                        Rigidbody clsRigidbody = (Rigidbody)Instantiate(CoinRigidbody, m_lstCoinBorinPoints[nIndexRow, nIndexCloum], Quaternion.identity);
                        clsRigidbody.transform.parent = m_objItemsRoot.transform;
                    }
                }
                break;
            }
            case 10:
            {
                // MaxZ − 4 is 2, so the larger grids fill rows 0 and 1.
                for (int nIndexRow = 0; nIndexRow < MaxZ - 4; nIndexRow++)
                {
                    for (int nIndexCloum = 0; nIndexCloum < MaxZ - 1; nIndexCloum++)
                    {
                        m_lstCoinBorinPoints[nIndexRow, nIndexCloum] = new Vector3(m_FirstBorinPoint.position.x + nIndexCloum * m_fDeltaDistance,
                                                                        m_FirstBorinPoint.position.y,
                                                                        m_FirstBorinPoint.position.z - nIndexRow * m_fDeltaDistance);
                        Rigidbody clsRigidbody = (Rigidbody)Instantiate(CoinRigidbody, m_lstCoinBorinPoints[nIndexRow, nIndexCloum], Quaternion.identity);
                        clsRigidbody.transform.parent = m_objItemsRoot.transform;
                    }
                }
                break;
            }
            case 12:
            {
                for (int nIndexRow = 0; nIndexRow < MaxZ - 4; nIndexRow++)
                {
                    for (int nIndexCloum = 0; nIndexCloum < MaxZ; nIndexCloum++)
                    {
                        m_lstCoinBorinPoints[nIndexRow, nIndexCloum] = new Vector3(m_FirstBorinPoint.position.x + nIndexCloum * m_fDeltaDistance,
                                                                        m_FirstBorinPoint.position.y,
                                                                        m_FirstBorinPoint.position.z - nIndexRow * m_fDeltaDistance);
                        Rigidbody clsRigidbody = (Rigidbody)Instantiate(CoinRigidbody, m_lstCoinBorinPoints[nIndexRow, nIndexCloum], Quaternion.identity);
                        clsRigidbody.transform.parent = m_objItemsRoot.transform;
                    }
                }
                break;
            }
        }    
        GlobalStatistics.m_tagStatisticsData.nAwardCoins += nCoinCount;
    }

    /// <summary>
    /// Pays a share of PlayerData's pool coins. The product is truncated to an int, and a result of
    /// 0 or less is replaced by 300. For example, at a rate of 0.5, 1000 pool coins give 500, 5
    /// give 2, and 0 give 300. The amount goes to CoinRain only when GlobalClass.AddPoolPoint
    /// accepts the negative change, but it is returned either way.
    /// </summary>
    int CashPoolAward(float fPoolRate)
    {
        int nAward =  (int)(PlayerData.g_tagPlayerData.m_nPoolCoins * fPoolRate);
        if(nAward > 0)
        {

        }
        else
        {
            nAward = 300;
        }

        if (GlobalClass.AddPoolPoint(-nAward))
        {
            m_clsCoinRain.AddCoin(nAward);

        }
        return nAward;
    }

    Transform RandomBornPoint()
    {
        // Random.Range with int bounds excludes the upper bound, so every index of the array can
        // be picked. An empty array leaves no valid index.
        int nIndex = Random.Range(0, m_AwardBornPoint.Length);
        return m_AwardBornPoint[nIndex];
    }
}
