/*
 * Surface that throws things upward during an earthquake. While OnEarthquake has set the flag,
 * every contact event (enter, stay and exit) gives a touching non-kinematic rigidbody an upward
 * velocity change of m_ffPower. A body in steady contact is therefore pushed on each physics step.
 */
using UnityEngine;

public class Earthdin : MonoBehaviour {

    bool m_bEarthdin = false;
    Vector3 m_cPowerDir;
    public float m_ffPower = 1.0f;
	// Use this for initialization
	void Start ()
    {
        m_cPowerDir = gameObject.transform.up;
        m_cPowerDir.Normalize( );
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void OnEarthquake( bool bEarthquake )
    {
        m_bEarthdin = bEarthquake;
    }

    public bool IsEarthquake()
    {
        return m_bEarthdin;
    }

    void OnCollisionEnter(Collision collision)
    {
        OnEarthdin( collision );
    }

    void OnCollisionStay(Collision collision)
    {
        OnEarthdin( collision );
    }

    void OnCollisionExit(Collision collision)
    {
        OnEarthdin( collision );
    }

    void OnEarthdin( Collision collision )
    {
        // Contacts without a rigidbody, and kinematic ones, are skipped because force only acts on
        // dynamic bodies.
        if( collision.rigidbody && m_bEarthdin && !collision.rigidbody.isKinematic )
        {
            collision.rigidbody.AddForce( Vector3.up * m_ffPower ,  ForceMode.VelocityChange );
        }
    }
}
