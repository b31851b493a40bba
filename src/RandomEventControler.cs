/*
 * Counts down a random delay. When it runs out, it queues a random event type on the
 * BaseEventQueue and draws a new delay.
 */
using UnityEngine;

public class RandomEventControler : MonoBehaviour {

    const int nDelta = 5;
    
    BaseEventQueue m_clsEventQueue;
    int m_nRadomCount=0;
    
    float m_fDeltaTime = 60.0f;
    
    int m_nMinNum = 3;
    int m_nMaxNum = 5;
    
    // Use this for initialization
    void Start () {
        m_clsEventQueue = gameObject.GetComponent<BaseEventQueue>();
        m_fDeltaTime = RandomNextEventTime();
    }
    
    // Update is called once per frame
    void Update () {
        m_fDeltaTime -= Time.deltaTime;
        if (m_fDeltaTime < 0)
        {
            int nIndex = MyMath.RandomEvent();
            m_clsEventQueue.AddItemEffect((RandomEventBase.EventType)nIndex);
            m_fDeltaTime = RandomNextEventTime();
        }    
    }

    float RandomNextEventTime()
    {
        int nExtraMinutes = nDelta * m_nRadomCount;
        // The int Range excludes its maximum, so with m_nRadomCount at 0 this gives 3, 4 or 5
        // minutes, which is 180, 240 or 300 seconds. Each count adds 5 minutes to both bounds.
        return UnityEngine.Random.Range(m_nMinNum + nExtraMinutes, m_nMaxNum + 1 +nExtraMinutes) * 60f;
    }
}
