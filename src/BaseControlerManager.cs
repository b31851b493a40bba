/*
 * Spawns copies of a template under a random subset of this object's child transforms, checking
 * one slot per frame once Active or the test hotkey starts a run. Start caches the transforms.
 * Active picks how many copies to spawn and starts at slot 1. Each Update then calls
 * UpdateFireMaxtrixPos, which decides for the current slot and calls Born to make and parent the
 * copy.
 */
using UnityEngine;

public class BaseControlerManager : RandomEventBase
{
    public GameObject   m_clsControlerTemplate;
    protected Transform[] m_lstTransforms = null;
    protected int         m_nMaxBornNumber = 0;
    protected int         m_nIndex = 0;
    public KeyCode        TestHotKey = KeyCode.Alpha0;
    public int            MIN_NUMBER = 3;
    public int            MAX_NUMBER = 5;
    // Use this for initialization
    void Start ()
    {
        // GetComponentsInChildren also returns this object's own transform at index 0, which is
        // why Active starts the sweep at index 1.
        m_lstTransforms = gameObject.GetComponentsInChildren<Transform>( );
	}
	
	// Update is called once per frame
	void Update ()
    {
        UpdateFireMaxtrixPos();
        if( Input.GetKeyDown( TestHotKey ) )
        {
            Active( true );
        }
	}

    public override void Active(bool bEnable)
    {
        m_bActive = bEnable;
        m_nIndex = 1;
        // The integer Random.Range excludes its upper bound, so the +1 lets MAX_NUMBER be drawn;
        // with 3 and 5 the quota is 3, 4 or 5.
        m_nMaxBornNumber = Random.Range( MIN_NUMBER, MAX_NUMBER + 1 );
    }


    protected virtual void UpdateFireMaxtrixPos()
    {
        if (m_bActive)
        {
            // Length minus index counts the current slot and every slot after it. When the quota
            // is at least that many, the slot is filled without a coin toss. For example, with 6
            // transforms, index 3 and quota 3, slots 3, 4 and 5 are all filled.
            if (m_nMaxBornNumber >= m_lstTransforms.Length - m_nIndex )
            {
                Born( m_nIndex );
                m_nMaxBornNumber--;
            }
            else
            {
                // Random.Range(0,2) returns 0 or 1, so each other slot is filled with even odds.
                if( Random.Range( 0,2 ) == 0 )
                {
                    Born( m_nIndex );
                    m_nMaxBornNumber--;
                }
                else
                {
                    //ignore this item
                }
            }
            m_nIndex++;
            // Stops once the quota is used up, so later slots are left empty, or once the slots
            // run out before the quota.
            if (m_nMaxBornNumber <= 0 || m_nIndex >= m_lstTransforms.Length)
            {
                m_bActive = false;
                m_nIndex = 0;
                m_nMaxBornNumber = 0;
            }
        }
    }

    protected void Born( int nBornIndex )
    {
        // The clone is parented to its slot, so it follows that transform from then on.
        GameObject clsChildObject = (GameObject)Instantiate(m_clsControlerTemplate, m_lstTransforms[nBornIndex].position, m_lstTransforms[nBornIndex].rotation);
        clsChildObject.transform.parent = m_lstTransforms[nBornIndex];
    }
}
