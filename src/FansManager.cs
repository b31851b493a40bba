/*
 * Spawns fans under a random subset of child transforms, one slot per frame. A run starts from
 * Active or the Alpha4 key at index 1, which skips this object's own transform at index 0. Each
 * fan copy is parented to its slot, and the run stops after the last child.
 */
using UnityEngine;

public class FansManager : RandomEventBase
{
    Transform[]     m_lstTransforms = null;
    public GameObject m_clsFansTemp;
    private int     m_nIndex = 0;
    
    // Use this for initialization
    void Start()
    {
        m_lstTransforms = gameObject.GetComponentsInChildren<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateFireMaxtrixPos();
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            Active( true );
        }
    }

    public override void Active(bool bEnable)
    {
        m_bActive = bEnable;
        m_nIndex = 1;
    }

    private void UpdateFireMaxtrixPos()
    {
        if (m_bActive)
        {
            // Random.Range(0,5) gives 0 to 4. Values 2, 3 and 4 pass, so each slot has a 3 in 5
            // chance.
            if ( 2 <= Random.Range(0, 5))
            {
                GameObject clsChildObject = (GameObject)Instantiate(m_clsFansTemp, m_lstTransforms[m_nIndex].position, m_lstTransforms[m_nIndex].rotation);
                clsChildObject.transform.parent = m_lstTransforms[m_nIndex];
                Debug.Log("m_lstTransforms:" + m_nIndex);
            }
            m_nIndex++;
            if (m_nIndex >= m_lstTransforms.Length)
            {
                m_bActive = false;
                m_nIndex = 0;
            }
        }
    }
}
