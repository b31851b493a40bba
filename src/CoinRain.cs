/*
 * Spawns a queued number of coin copies in timed bursts from this object's position and plays a
 * sound while any remain. AddCoin adds to the queue and restarts the 0.1-second timer. Update then
 * drops up to six coins every 0.1 seconds, parenting each under the ItemsRoot object found in
 * Start, and stops the sound once the queue is empty.
 */
using UnityEngine;

public class CoinRain : MonoBehaviour 
{
    /// <summary>
    /// Seconds between bursts. AddCoin(100) gives 16 bursts of six and a last burst of four, about
    /// 1.7 seconds in all.
    /// </summary>
    private const float MAX_DELTA_TIME = 0.1f;

    public Coin m_objCoin;
    private int m_nCurCoinNumber;
    private float m_fDeltaTime;
    private GameObject m_objItemsRoot;

    private AudioSource m_clsCoinRainSound;

    void Start () 
    {
        m_objItemsRoot = GameObject.Find("ItemsRoot");
        m_clsCoinRainSound = GameObject.Find("3DSound/Machine/CoinRain").GetComponent<AudioSource>();
        GlobalClass.UpdateSoundVolume(m_clsCoinRainSound);
    }
	
	void Update () 
    {
        if (m_nCurCoinNumber > 0 )
        {
            m_fDeltaTime -= Time.deltaTime ;
            if (m_fDeltaTime < 0)
            {
                for (int nIndex = 0; nIndex<6; nIndex++)
                {
                    // Coins in one burst sit 0.3 units apart along world x, starting at this
                    // object's position.
                    Vector3 vPointSecond = new Vector3(gameObject.transform.position.x + 0.3f * nIndex, gameObject.transform.position.y, gameObject.transform.position.z);
                    Coin clsCoin = (Coin)Instantiate(m_objCoin, vPointSecond, gameObject.transform.rotation);
                    clsCoin.transform.parent = m_objItemsRoot.transform;
                    clsCoin.transform.Rotate(Vector3.left, 90);

                    m_nCurCoinNumber --;
                    if (m_nCurCoinNumber <= 0)
                    {
                        m_clsCoinRainSound.Stop();
                        break;
                    }
                }
                m_fDeltaTime = MAX_DELTA_TIME;
            }
        }
	}

    public void AddCoin(int nCoinCount)
    {
        m_nCurCoinNumber += nCoinCount;
        m_fDeltaTime = MAX_DELTA_TIME;
        if (!m_clsCoinRainSound.isPlaying)
        {
            m_clsCoinRainSound.Play();
        }
    }
}
