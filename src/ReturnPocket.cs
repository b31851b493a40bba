/*
 * Catches items entering this trigger and returns each to a spawn anchor. The anchor is picked by
 * the item's x band from AttackResultDetection, and the item's velocity is cleared.
 */
using UnityEngine;

public class ReturnPocket : MonoBehaviour 
{
	// 存放创建位置锚点
	public Transform[] CoinBronPoint;
	
	public AttackResultDetection m_clsAttackResultDetection;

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
		if(collision.rigidbody.tag == "Item")
		{
			int number = 0;
			if( m_clsAttackResultDetection )
			{
				number = m_clsAttackResultDetection.CaculateCoinReturnResult(collision.rigidbody.transform );
				if( number < 0 )
				{
					// An x outside every band, or having no detector, uses anchor 0. Otherwise
					// bands 0 to 4 need that many anchors.
					number = 0;
				}
			}
			
			collision.rigidbody.position = CoinBronPoint[number].position;
			collision.rigidbody.velocity = Vector3.zero;
		}
	}
}
