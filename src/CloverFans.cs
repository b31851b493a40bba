/*
 * Trigger that pushes objects tagged Item away from its centre. It gives a one-off velocity change
 * on entry, then a continuous force ten times as strong for every physics step they stay inside.
 * The push grows with distance because the direction is not normalised.
 */
using UnityEngine;

public class CloverFans : MonoBehaviour {

    float m_fPower = 0.5f;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Item")
        {
            Vector3 dir =   collision.gameObject.transform.position - gameObject.transform.position;
            // An item 2 units away gains a velocity of 1 unit per second at once.
            collision.rigidbody.AddForce(dir * m_fPower, ForceMode.VelocityChange);
        }
    }

    void OnTriggerStay(Collider collision)
    {
        if (collision.tag == "Item")
        {
            Vector3 dir = collision.gameObject.transform.position - gameObject.transform.position;
            collision.rigidbody.AddForce(dir * m_fPower * 10 , ForceMode.Force);
        }
    } 
}
