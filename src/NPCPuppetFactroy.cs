/*
 * Spawns one event puppet at a time through a state machine driven by coins shot. Sleep picks a
 * random coin threshold, RecordCoins adds up shots reported through OnShootCoin, and BornNPCPepput
 * spawns a random puppet and moves on to EventProcess. The puppet is parented under this object,
 * so its SendMessageUpwards call reaches OnPuppetItemDestory. That method pays the award if the
 * finish line was reached and sets the state back to Sleep. The finish-line renderer is turned on
 * at spawn and off when the puppet is destroyed.
 */
using UnityEngine;


public class NPCPuppetFactroy : MonoBehaviour
{
    public NpcPuppet[] m_lstNpcPuppet;

    FinishingLineEvent m_clsFinishingLineEvent = null;
    /// <summary>
    /// Grid spacing for the random spawn offsets in CreatePuppet.
    /// </summary>
    private const float m_fDeltaDistance = 0.28233f;

    private Transform m_FirstBorinPoint = null;

    /// <summary>
    /// Award of the current puppet, read from the shared table at spawn and paid in
    /// OnPuppetItemDestory.
    /// </summary>
    private int m_nAwarkCoin = 0;
    private int m_nCurFireCount = 0;
    private int m_nNextTimeNeedFireCoins = 0;

    private NpcPuppet m_clsNpcPuppet = null;

    public enum FactroyWorkState
    {
        Sleep			    =0,			
		RecordCoins		    =1,		
		BornNPCPepput	    =2,			
		EventProcess		=3,		
		DestoryNPCPepput	=4,		
    }
    private FactroyWorkState m_eState = FactroyWorkState.Sleep;
    private const int COIN_MIN_NUM = 40;
    private const int COIN_MAX_NUM = 70;

    private GameEventBoard m_clsGameEventBoard = null;
    // Use this for initialization
    void Start()
    {
        m_clsFinishingLineEvent = GetComponentInChildren<FinishingLineEvent>();
        // The finish line stays hidden until a puppet is spawned.
        m_clsFinishingLineEvent.gameObject.renderer.active = false;//active setting

        m_FirstBorinPoint = GameObject.Find("CollisionModles/AICoinFistBronPoint").transform;

        m_clsGameEventBoard = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/EventBoard").GetComponent<GameEventBoard>();
    }

    // Update is called once per frame
    void Update()
    {
        // In the debug mode that F1 switches on, key 1 spawns a puppet outside the state machine;
        // key 2 toggles whether the finish line is visible.
        if (GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha1))
        {
            CreateOneNpcByRandom();
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            m_clsFinishingLineEvent.gameObject.renderer.active = !m_clsFinishingLineEvent.gameObject.renderer.active; //active setting
        }

        switch (m_eState)
        {
            case FactroyWorkState.Sleep:
                // The integer Random.Range excludes its maximum, so the threshold falls between 40
                // and 69.
                m_nNextTimeNeedFireCoins = UnityEngine.Random.Range(COIN_MIN_NUM, COIN_MAX_NUM);
                m_nCurFireCount = 0;
                m_eState = FactroyWorkState.RecordCoins;
                break;
            case FactroyWorkState.RecordCoins:
                // Waits here. Only OnShootCoin moves the state on, once enough coins have been
                // shot.
                break;
            case FactroyWorkState.BornNPCPepput:
                CreateOneNpcByRandom();
                m_eState = FactroyWorkState.EventProcess;
                break;
            // Waits while the puppet runs. OnPuppetItemDestory sets the state back to Sleep.
            case FactroyWorkState.EventProcess:
                break;
            case FactroyWorkState.DestoryNPCPepput:
                break;
        }
    }

    /// <summary>
    /// Raises the shoot coin event.
    /// </summary>
    public void OnShootCoin(int nCount)
    {
        // Shots made in any other state are dropped, so coins fired during an event do not count
        // toward the next one. Example: with a threshold of 50, shots of 30 and then 25 reach 55,
        // and the next Update spawns a puppet.
        if (m_eState == FactroyWorkState.RecordCoins)
        {
            m_nCurFireCount += nCount;
            if (m_nCurFireCount >= m_nNextTimeNeedFireCoins)
            {
                m_eState = FactroyWorkState.BornNPCPepput;
            }
        }
    }
    /// <summary>
    /// Creates the puppet.
    /// </summary>
    private void CreatePuppet(int nIndex)
    {
        // An out-of-range index returns without spawning anything.
        if (nIndex >= m_lstNpcPuppet.Length || nIndex < 0)
        {
            return;
        }

        // x gets 1 to 4 steps and z gets 2 to 4 steps. For example, x=3 and z=2 give an offset of
        // +0.847 on x and −0.565 on z from the first spawn point.
        int nXPos = UnityEngine.Random.Range(1, 5);
        int nzPos = UnityEngine.Random.Range(2, 5);

        Vector3 vPos = new Vector3(m_FirstBorinPoint.position.x + nXPos * m_fDeltaDistance, m_FirstBorinPoint.position.y,
           m_FirstBorinPoint.position.z - nzPos * m_fDeltaDistance);

        m_clsNpcPuppet = (NpcPuppet)Instantiate(m_lstNpcPuppet[nIndex], vPos, Quaternion.Euler(Vector3.zero));

        // Parenting under the factory is what lets the puppet's SendMessageUpwards call reach
        // OnPuppetItemDestory.
        m_clsNpcPuppet.m_cslEntiyParent = transform;
        m_clsNpcPuppet.transform.parent = transform;

        int nDataIndex = EmergencyEventControler.GetIndexByType(m_clsNpcPuppet.m_eNpcType);

        m_nAwarkCoin = EmergencyEventControler.m_lstEventDetailInfo[nDataIndex].nAwardCoin;
        // Sets the puppet's limit from the table before its Start runs, so the puppet's default of
        // 30 is not applied. A Cabbage, for example, gets 60 seconds and an award of 8.
        m_clsNpcPuppet.SetCurLimiteTime(EmergencyEventControler.m_lstEventDetailInfo[nDataIndex].nMaxLimiteTime);

        m_clsFinishingLineEvent.gameObject.renderer.active = true;//active setting
    }

    /// <summary>
    /// Recreates a puppet from the given position, rotation, name, tag and remaining time. The
    /// award still comes from the table.
    /// </summary>
    public void CreatePuppet(int nIndex, Vector3 vPos, Vector3 vRot, string strName, string strTag, int nLimiteTime)
    {
        if (nIndex >= m_lstNpcPuppet.Length || nIndex < 0)
        {
            return;
        }

        m_clsNpcPuppet = (NpcPuppet)Instantiate(m_lstNpcPuppet[nIndex], vPos, Quaternion.Euler(vRot));

        m_clsNpcPuppet.m_cslEntiyParent = transform;
        m_clsNpcPuppet.transform.parent = transform;

        m_clsNpcPuppet.name = strName;
        m_clsNpcPuppet.gameObject.tag = strTag;

        int nDataIndex = EmergencyEventControler.GetIndexByType(m_clsNpcPuppet.m_eNpcType);

        m_nAwarkCoin = EmergencyEventControler.m_lstEventDetailInfo[nDataIndex].nAwardCoin;
        m_clsNpcPuppet.SetCurLimiteTime(nLimiteTime);
        // The restored puppet is the running event, so no coins are counted toward another one.
        m_eState = FactroyWorkState.EventProcess;

        m_clsFinishingLineEvent.gameObject.renderer.active = true;//active setting
    }



    /// <summary>
    /// Raises the puppet item destory event.
    /// </summary>
    public void OnPuppetItemDestory(bool bIsGetFinishingLine)
    {
        // Only reaching the finish line pays the award. A timeout or a fall pays nothing, and both
        // still return the state to Sleep.
        if (bIsGetFinishingLine)
        {
            if (m_nAwarkCoin > 0)
            {
                GlobalClass.UpdateTotalScore(m_nAwarkCoin);// award
            }
            m_clsGameEventBoard.EnableEmergencyEffect();
        }
        else
        {
        }

        m_eState = FactroyWorkState.Sleep;
        m_clsFinishingLineEvent.gameObject.renderer.active = false;//active setting
    }

    public void CreateOneNpcByRandom()
    {
        // Picks an index from 0 to Length−1, because the integer maximum is excluded.
        int nIndex = UnityEngine.Random.Range(0, m_lstNpcPuppet.Length);
        CreatePuppet(nIndex);
    }

    /// <summary>
    /// After the puppet is destroyed, Unity's null check fails and this returns false with
    /// defaults. Otherwise it forwards the puppet's data but returns true even when the puppet
    /// itself reported false, with a remaining time of −1.
    /// </summary>
    public bool GetNPCData(out GameObject Entity, out float fRemainingTime, out int nNPCType)
    {
        if (m_clsNpcPuppet)
        {
            m_clsNpcPuppet.GetNPCData(out Entity, out fRemainingTime, out  nNPCType);
            return true;
        }
        Entity = null;
        fRemainingTime = -1;
        nNPCType = 0;

        return false;
    }
}
