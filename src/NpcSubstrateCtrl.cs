/*
 * Spawns monsters on a rotating ring of ten positions named AIBox1 to AIBox10 and refills empty
 * ones as the ring turns. Start fills every position. Update rotates the object, and each time its
 * yaw passes into the next 36-degree sector it respawns that position if the monster there is
 * gone. The spawn pool holds the base monsters plus each advanced one whose summon flag is set. A
 * fire hit on one monster is passed to its two ring neighbours.
 */
using UnityEngine;

public class NpcSubstrateCtrl : MonoBehaviour {
	public struct NPC_DATA_T 
	{
		public GameObject   Position;
		public GameObject   Entity;
	};

	private const int 			MAX_NPC_POSITION							= 10;
	public GameObject[]			BaseNpcObject;		//基础的NPC怪物
	public GameObject[]			AdvNpcObject;		//进阶的NPC怪物

	/// <summary>
	/// Spawn pool with base monsters first, then enabled advanced ones. m_nMaxNPCCount counts the
	/// filled entries, and the array holds at most 9.
	/// </summary>
	GameObject[]				BornNpcObject												= new GameObject[9];

	private float				m_fMinDetectSection									= 0.0f;
	private int					m_nCurrentIndex											= 0;
	private int					m_nMaxNPCCount											= 6;
	/// <summary>
	/// 360 / 10 gives 36 degrees per position.
	/// </summary>
	private float				m_fDetectSectionUnit								= (360 / MAX_NPC_POSITION);
	NPC_DATA_T[] 				m_NpcInformationList 								= new NPC_DATA_T[MAX_NPC_POSITION];

	string						m_strNPCPosName											= "AIBox";

	void Start () 
	{
		for(int j = 0; j < BaseNpcObject.Length; ++j )
		{
			BornNpcObject[j] = BaseNpcObject[j];
		}

		UpdateNPCBornList();

		for(int i = 0; i < m_NpcInformationList.Length; ++i )
		{
			m_NpcInformationList[i].Position				= GameObject.Find( m_strNPCPosName + (i + 1) );
			// i % m_nMaxNPCCount cycles through the pool, so with 6 entries position 6 gets entry
			// 0.
			m_NpcInformationList[i].Entity					= (GameObject)Instantiate( BornNpcObject[i % m_nMaxNPCCount], 
			                                                                          m_NpcInformationList[i].Position.transform.position, m_NpcInformationList[i].Position.transform.rotation );
			m_NpcInformationList[i].Entity.transform.parent	= m_NpcInformationList[i].Position.transform;

			m_NpcInformationList[i].Entity.GetComponentInChildren<NPCControl>().SetPosIndex( i );
		}
	}

	public void UpdateNPCBornList()
	{
		m_nMaxNPCCount											= BaseNpcObject.Length;

		for(int i = 0; i < AdvNpcObject.Length; ++i )
		{
			// The summon flags are indexed like AdvNpcObject, so advanced monster i joins the pool
			// only when flag i is set.
			if( GlobalStatistics.m_tagSummonNPCData[i] )
			{
				BornNpcObject[m_nMaxNPCCount]							= AdvNpcObject[i];
				++m_nMaxNPCCount;
			}
		}
	}

	void Update () 
	{
		if( GlobalClass.GetCurScence() == GlobalClass.ScenceName.UserGuide )
		{
			transform.rotation											= Quaternion.Euler(transform.eulerAngles.x, 35.0f, transform.eulerAngles.z);
		}
		else
		{
			transform.Rotate(Vector3.up, 10.0f * Time.deltaTime);
		}
		
		if( m_nCurrentIndex < MAX_NPC_POSITION )
		{
			// Position k is checked once the yaw exceeds 36*k: just above 0 degrees for position
			// 0, above 36 for position 1, and so on up to above 324 for position 9.
			if( transform.eulerAngles.y > m_fMinDetectSection )
			{
				EnterNPCBornPoint(m_nCurrentIndex);

				++m_nCurrentIndex;
				m_fMinDetectSection += m_fDetectSectionUnit;

				if( m_nCurrentIndex == MAX_NPC_POSITION )
				{
					// After the last position the threshold becomes the current yaw. When the yaw
					// wraps past 360 back near 0 it falls below that value, and the sweep restarts
					// from position 0.
					m_fMinDetectSection			= transform.eulerAngles.y;
				}
			}
		}
		else
		{
			if( (transform.eulerAngles.y - m_fMinDetectSection) < 0.0f )
			{
				m_nCurrentIndex				= 0;
				m_fMinDetectSection			= 0.0f;
			}
		}
	}

	public void EnterNPCBornPoint(int nIndex)
	{
		// Only an empty position gets a new monster, chosen at random from the filled part of the
		// pool.
		if( !m_NpcInformationList[nIndex].Entity )
		{
			m_NpcInformationList[nIndex].Entity				= (GameObject)Instantiate( BornNpcObject[Random.Range(0, m_nMaxNPCCount)], 
			                                                                          m_NpcInformationList[nIndex].Position.transform.position, m_NpcInformationList[nIndex].Position.transform.rotation );
			m_NpcInformationList[nIndex].Entity.transform.parent = m_NpcInformationList[nIndex].Position.transform;

			m_NpcInformationList[nIndex].Entity.GetComponentInChildren<NPCControl>().SetPosIndex( nIndex );
		}
	}
	
	//法师之怒要求 对左右的NPC攻击
	void OnFireAttack(Coin.MagiceHurtData tagData)
	{
		Debug.Log("NpcIndex:" + tagData.nData);
		// Neighbours wrap around the ring: index 9 hits 0 and 8, and index 0 hits 1 and 9. Both
		// receive the same damage value.
		int nIndex = tagData.nData + 1;
		if( nIndex >= MAX_NPC_POSITION )
		{
			nIndex = 0;
		}

		if( m_NpcInformationList[nIndex].Entity )
		{
			m_NpcInformationList[nIndex].Entity.GetComponentInChildren<NPCControl>().OnMagicHurt( tagData );
		}

		nIndex = tagData.nData - 1;
		if( nIndex < 0 )
		{
			nIndex = MAX_NPC_POSITION - 1;
		}
		if( m_NpcInformationList[nIndex].Entity )
		{
			m_NpcInformationList[nIndex].Entity.GetComponentInChildren<NPCControl>().OnMagicHurt( tagData );
		}
	}
}
