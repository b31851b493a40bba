/*
 * Runs one mushroom through a per-frame state machine. Sleep spawns a rising sound, GrowUp waits
 * for the grow animation to end, and then a particle burst and a random reward appear. Burst
 * spawns an explosion sound, and Destroy removes the mushroom. Each state lasts at least one
 * frame, so the explosion and the removal follow the reward on the next two frames.
 * MyMath.RandomMushRooPercent picks the reward index, which selects a template in m_clsCoinTemp,
 * and the awarded type is recorded in GlobalStatistics.
 */
using UnityEngine;

public class Mushroom : MonoBehaviour
{
    public Transform g_clsBurstEffectBornPoint;
    public ParticleContrl m_lstBurstParticle;

    public Coin[] m_clsCoinTemp;

    enum State
    {
        Sleep,
        GrowUp,
        Burst,
        Destroy,
    }

    State m_eState;
    string m_strAnimGrowUpName="GrowUp";
    GameObject m_objItemsRoot;
    float m_fPower = 2.0f;
	
    AudioEffect m_MushroomIn;
    AudioEffect m_MushroomExplode;
	
    // Use this for initialization
    void Start()
    {
        if (!this.gameObject.animation.IsPlaying(m_strAnimGrowUpName))
        {
            this.gameObject.animation.Play(m_strAnimGrowUpName);
        }
        m_eState = State.Sleep;
        m_objItemsRoot = GameObject.Find("ItemsRoot");
		
        // The sound templates are scene objects found by path, and they are cloned for each use
        // below.
        if (!m_MushroomIn)
        {
            m_MushroomIn = GameObject.Find("3DSound/RandomEventSound/MushRoomUp").GetComponent<AudioEffect>();
        }
        if (!m_MushroomExplode)
        {
            m_MushroomExplode = GameObject.Find("3DSound/RandomEventSound/MushRoomExplode").GetComponent<AudioEffect>();
        }
    }
	
    // Update is called once per frame
    void Update()
    {
        switch (m_eState)
        {
            case State.Sleep:
                // The clone is parented to the mushroom, so it moves with it and is destroyed with
                // it. PlaySound leaves the clone set to destroy itself when playback ends.
                AudioEffect clsMushroomIn = (AudioEffect)GameObject.Instantiate(m_MushroomIn, this.gameObject.transform.position, this.gameObject.transform.rotation);
                clsMushroomIn.transform.parent = this.gameObject.transform;
                clsMushroomIn.PlaySound();
                m_eState = State.GrowUp;	
                break;
            case State.GrowUp:
                // Start has already begun the grow animation, so this state waits for it to finish
                // before bursting.
                if (!this.gameObject.animation.IsPlaying(m_strAnimGrowUpName))
                {
                    m_eState = State.Burst;
					
                    ParticleContrl clsBurstParticle = (ParticleContrl)GameObject.Instantiate(m_lstBurstParticle, g_clsBurstEffectBornPoint.position, g_clsBurstEffectBornPoint.rotation);
                    clsBurstParticle.Play();
					
                    int nLuckIndex = 0;
                    MyMath.RandomMushRooPercent(out nLuckIndex);
                
                	CreateAward(nLuckIndex);
                }
                break;
            case State.Burst:
                // This clone is not parented, so the explosion sound keeps playing after the
                // mushroom is destroyed on the next frame.
                AudioEffect clsMushroomExplode = (AudioEffect)GameObject.Instantiate(m_MushroomExplode, this.gameObject.transform.position, this.gameObject.transform.rotation);
                clsMushroomExplode.PlaySound();
                m_eState = State.Destroy;
                break;
            case State.Destroy:
                Destroy(this.gameObject);
                break;

        }
    }

    /// <summary>
    /// nLuckIndex 随机生成特效
    /// </summary>
    /// <param name="nLuckIndex"></param>
    void CreateAward(int nLuckIndex)
    {
        // Type starts as Base_Coin and is only replaced for indices 0 to 4 and 10. Indices 6 to 9
        // spawn base coins and still record Base_Coin. Any other index, such as 5, spawns nothing
        // but still records one Base_Coin award.
        Coin.ItemType Type = Coin.ItemType.Base_Coin;
        Coin cCoin = null;
        
        // Indices 0 to 4 each spawn the matching template once, launched upward with an impulse of
        // m_fPower.
        if(nLuckIndex>=0 && nLuckIndex<5) 
        {
            cCoin = (Coin)GameObject.Instantiate(m_clsCoinTemp[nLuckIndex], g_clsBurstEffectBornPoint.position, g_clsBurstEffectBornPoint.rotation);
            cCoin.transform.parent = m_objItemsRoot.transform;
            cCoin.rigidbody.AddForce(Vector3.up * m_fPower, ForceMode.Impulse);
        }
        
        switch (nLuckIndex)
        {
            case 0:
                Type = Coin.ItemType.Lightning_Coin;
                break;
            case 1:
                Type = Coin.ItemType.Venom_Coin;
                break;
            case 2:
                Type = Coin.ItemType.Fire_Coin;
                break;
            case 3:
                Type = Coin.ItemType.Death_Coin;
                break;
            case 4:
				Type = Coin.ItemType.Double_Coin;
                break;
            default:
                break;
        }
		
        switch(nLuckIndex)
        {
            // Indices 6, 7, 8 and 9 spawn 1, 2, 4 and 6 copies of that index's template. For
            // example, index 8 runs BornBaseCoin four times and adds 4 to nAwardCoins.
            case 6:
                {
                    BornBaseCoin(nLuckIndex);
                }
				break;
            case 7:
                //生产 2 个base coin
                {
                    for (int i = 0; i < 2; i++)
                    {
                        BornBaseCoin(nLuckIndex);
                    }
                }
				break;
            case 8:
                //生产 4 个base coin
                {
                    for (int i = 0; i < 4; i++)
                    {
                       BornBaseCoin(nLuckIndex);
                    }
                }
				break;
            case 9:
                //生产 6 个base coin
                {
                    for (int i = 0; i < 6; i++)
                    {
                        BornBaseCoin(nLuckIndex);
                    }
                }
                break;
            case 10:
                {
                    cCoin = (Coin)GameObject.Instantiate(m_clsCoinTemp[nLuckIndex], g_clsBurstEffectBornPoint.position, g_clsBurstEffectBornPoint.rotation);
                    cCoin.transform.parent = m_objItemsRoot.transform;
                    cCoin.rigidbody.AddForce(Vector3.up * m_fPower, ForceMode.Impulse);
                    Type = Coin.ItemType.Bonus;
                }
			break;
            default:
                break;
        }
		
		// Only a single coin from index 0 to 4 or 10 is passed to SetType; coins from BornBaseCoin
		// are not.
		if(cCoin)
		{
			cCoin.SetType(Type);
		}
        GlobalStatistics.AddAwardItem(Type, true);
	}
      
    
    void BornBaseCoin(int nIndex)
    {
        // Every coin gets the same spawn point and the same upward impulse, so the coins from one
        // burst start at one position.
        Coin Base_Coin = (Coin)GameObject.Instantiate(m_clsCoinTemp[nIndex], g_clsBurstEffectBornPoint.position, g_clsBurstEffectBornPoint.rotation);
        Base_Coin.rigidbody.AddForce(Vector3.up * m_fPower, ForceMode.Impulse);
        Base_Coin.transform.parent = m_objItemsRoot.transform;
        GlobalStatistics.m_tagStatisticsData.nAwardCoins++;
    }
}
