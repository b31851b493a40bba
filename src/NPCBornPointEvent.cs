/*
 * A trigger that logs the name of every object entering it. For objects tagged "NPCStandPos", it
 * passes their BoxID to the NpcSubstrateCtrl assigned in the inspector.
 */
using UnityEngine;

public class NPCBornPointEvent : MonoBehaviour
{
    public NpcSubstrateCtrl m_clsNpcSubstrateCtrl = null;

    //==================================================================
    void Start()
    {
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider collision)
    {
        Debug.Log(collision.gameObject.name);
        if (collision.gameObject.tag == "NPCStandPos")
        {
            int nIndex = collision.gameObject.GetComponent<NPCStandPosEvent>().BoxID;
            m_clsNpcSubstrateCtrl.EnterNPCBornPoint(nIndex);
        }
    }
}
