/*
 * Runs a short earthquake. OnEarthdin(true) flags every child Earthdin, enables this object's
 * collider and resets the timer. Update then raises the object at m_fMoveStep units per second
 * until MAX_MOVE_TIME has passed. It then snaps the object back to its Start position, disables
 * the collider and clears the flag on every child. OnEarthdin(false) does nothing, so the quake
 * ends only by the timer.
 */
using UnityEngine;

public class EarthdinManager : MonoBehaviour {
    float MAX_MOVE_TIME = 0.1f;
    Earthdin[] m_lstEarthdin = null;
    
    float m_fMoveStep = 1;
    Vector3 m_vPos;
    float m_fCurTime = 0;
    bool m_bEarthdin = false;

	// Use this for initialization
	void Start ()
    {
        // The child list is taken once at Start; later children are not flagged.
        m_lstEarthdin = GetComponentsInChildren<Earthdin>( );
        m_vPos = gameObject.transform.position;
        gameObject.rigidbody.collider.enabled = m_bEarthdin;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if( m_bEarthdin )
        {
            m_fCurTime += Time.deltaTime;
            // At 1 unit per second over about 0.1 s, the rise is roughly 0.1 units before the
            // reset.
            rigidbody.transform.Translate( Vector3.up * Time.deltaTime * m_fMoveStep );
            if( m_fCurTime > MAX_MOVE_TIME )
            {
                // Restoring the saved position keeps repeated quakes from drifting.
                rigidbody.transform.position = m_vPos;
                m_bEarthdin = false;
                gameObject.rigidbody.collider.enabled = m_bEarthdin;
                //close earthquake of all entitys
                for (int i = 0; i < m_lstEarthdin.Length; i++)
                {
                    m_lstEarthdin[i].OnEarthquake( m_bEarthdin );
                }
            }
        }
	}
    
    public void OnEarthdin( bool bEarthdin )
    {
        if( bEarthdin  )
        {
            //start earthquake open
            m_bEarthdin = bEarthdin;
            for (int i = 0; i < m_lstEarthdin.Length; i++)
            {
                m_lstEarthdin[i].OnEarthquake( m_bEarthdin );
            }
            m_fCurTime = 0;
            gameObject.rigidbody.collider.enabled = m_bEarthdin;
        }
    }
}
