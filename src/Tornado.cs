/*
 * Pulls items tagged Item into a spin inside the tornado's trigger. Items with gravity orbit its
 * centre and are nudged inward. Once within the centre radius, an item's gravity is switched off
 * and an upward impulse lifts it out, and leaving the trigger restores its gravity.
 */
using UnityEngine;

public class Tornado : RandomEventBase
{

    float m_fOldTime = 0;
    float m_fInCenterTime = 3.0f; //在小中心区域内的时间
    float m_fCenterRadius = 0.3f;//中心区域的半径
	
    Vector3 m_CatapultDirection = new Vector3(0, 1, 0);
    float m_fMinCatapultSpeed = 4.0f;
    float m_fMaxCatapultSpeed = 7.0f;


    void Start()
    {
        Active(true);
    }
	
    // Update is called once per frame
    void Update()
    {
    }
    
    public override void Active(bool bEnable)
    {
        base.Active(bEnable);
    }

    Collider OnRotateItem(Collider collision)
    {
        if (!m_bActive)
        {
            return collision;
        }

        if (collision.rigidbody && collision.rigidbody.tag == "Item")
        {
            // Time.deltaTime * 2000 gives an orbit of 2000 degrees per second about the vertical
            // axis.
            collision.rigidbody.transform.RotateAround(gameObject.rigidbody.transform.position, Vector3.up, Time.deltaTime * 2000);

            Vector3 offset = gameObject.transform.position - collision.gameObject.transform.position;
            // The distance is measured in 3D, so a height difference also counts toward the 0.3
            // radius.
            if (offset.magnitude <= m_fCenterRadius)
            {
                //飞出
                collision.rigidbody.position = new Vector3(gameObject.transform.position.x, collision.rigidbody.position.y,
                                                       gameObject.transform.position.z);
                // With gravity off, OnTriggerStay no longer sends this item here, so it is
                // launched once and not spun again until it leaves the trigger.
                UseGravity(collision, false);
                float fPower = UnityEngine.Random.Range(m_fMinCatapultSpeed, m_fMaxCatapultSpeed);
                collision.rigidbody.AddForce(Vector3.up * fPower, ForceMode.Impulse);	
                
                m_fOldTime = Time.time;
            }
            else
            {
                // Replaces the item's velocity with a small pull toward the centre.
                collision.gameObject.rigidbody.velocity = offset.normalized * 0.005f;
            }
        }
        return collision;
    }

    void UseGravity(Collider ColBall, bool bUsed)
    {
        if (ColBall)
        {
            ColBall.rigidbody.useGravity = bUsed;
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Item")
        {
        }
    }

    void OnTriggerStay(Collider collision)
    {
        if (collision.tag == "Item")
		{
			if (collision.rigidbody.useGravity)
			{
				OnRotateItem(collision);
			}
		}
    }

    void OnTriggerExit(Collider collision)
    {
        if (collision.tag == "Item")
        {
            UseGravity(collision, true);
        }
    }
}
