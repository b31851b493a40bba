/*
 * Drives one monster. Coin collisions and magic effects lower its HP, and the HP value chooses a
 * damage state, face texture and animation. Death ends in a reward drop and removal of the root
 * object. Start finds sounds, the luck machine, hit detection and the item root by scene path,
 * then spawns the attached target objects, after which Update runs the state machine every frame.
 * Poison is a side state ticked inside UpdateState, fire is passed to neighbouring monsters
 * through an OnFireAttack message, and the position index set by the spawner identifies this
 * monster in those messages.
 */
using UnityEngine;

public class NPCControl : MonoBehaviour {
	public enum Npc_State
	{
		Normal,
		Harmed1,
		Harmed2,
		IsDeath,
		Disappear,
	}

	public enum Npc_Addtion_State
	{
		None,
		Venenation,
	}
	
	// variable define
	// status
	private Npc_State		m_nNPCState = Npc_State.Normal;

	private float			m_fVenenationTime			= 0.0f;		//compare to 2.0
	private float			m_fDeltaVenenationTime		= 0.0f;		//for 10.0S
	/// <summary>
	/// Poison lasts 10 seconds as five ticks of 2 damage. Each time the delta timer passes 2, both
	/// timers drop by 2, and once the remaining time reaches 0 the state returns to None.
	/// </summary>
	private Npc_Addtion_State m_nNPCAddtionState		= Npc_Addtion_State.None;

	// effect
	public GameObject		m_AnimObj;
	public GameObject		TargetObject_Effect;
	public Renderer			m_clsShowRender;
	public GameObject		m_RootObject;
	
	// Sound
	private AudioSource     m_AudioClip;
	private AudioSource     m_AudioDeadClip;
	public 	string	  		m_strAudioName;

	// source
	public Texture[]		FaceTexture				= new Texture[2];
	public Coin.ItemType	m_eAwardType;
	public Texture[]		AwardTexture			= new Texture[3];

	/// <summary>
	/// Slot i of TargetPos and slot i of TargetObject pair up: the object is spawned at that
	/// position and parented to it.
	/// </summary>
	public GameObject[]		TargetPos				= new GameObject[MaxTarget];
	public GameObject[]		TargetObject			= new GameObject[MaxTarget];
	
	private Transform		m_AwardBornPoint;
	public GameObject		m_NpcAwardObj;
	/// <summary>
	/// Indexed by the integer value of Coin.MagicEffect, so each effect that plays particles needs
	/// an entry at that position.
	/// </summary>
	public ParticleContrl[]	m_lstParticleContrl;
	public GameObject 		m_objVenomSmokeEffect;
	private GameObject		m_EntVenomSmokeEffect;
	
	/// <summary>
	/// Spawned targets. Harmed releases entry 0 at the first damage stage and entry 1 at the
	/// second, and Update destroys any that fall below y -2.
	/// </summary>
	private GameObject[] 	TargetEntity 			= new GameObject[MaxTarget];

	// string
	private string			m_strStandup			= "State1";
	private string			m_strHarmed1			= "State2";
	private string			m_strHarmed2			= "State3";
	private string			m_strDeath				= "Dead";
	private string			m_strAttacked			= "Attacked";	//被打中时候播放的动画
	
	// Attrubit
	public int				m_nHP					= 20;
	public int				m_nEXP					= 30;

	// data
	const int 				MaxTarget 				= 2;
	const int 				MAX_HP_SECTION 			= 2;
	/// <summary>
	/// HP thresholds computed in Start as 30% and 60% of the starting HP, truncated. With the
	/// default 20 HP they are 6 and 12.
	/// </summary>
	int[]					m_nHPSection 			= new int[MAX_HP_SECTION];
	AttackResultDetection	m_clsAttackResultDetection;
	LuckRounderMachine		m_clsLuckRounderMachine;
	/// <summary>
	/// Set by NpcSubstrateCtrl to the ring slot and stays -1 until then.
	/// </summary>
	private int				m_nPosIndex				= -1;	//NPC位置信息
	private GameObject		m_objItemsRoot;

	// function define
	void Start () 
	{
		if( !m_AudioClip )
		{
			m_AudioClip  =  GameObject.Find("3DSound/NPCSound/" + m_strAudioName).GetComponent<AudioSource>();
		}
		GlobalClass.UpdateSoundVolume(m_AudioClip);
		if( !m_AudioDeadClip )
		{
			m_AudioDeadClip = GameObject.Find("3DSound/NPCSound/" + "Dead").GetComponent<AudioSource>();
		}
		GlobalClass.UpdateSoundVolume(m_AudioDeadClip);

		m_clsLuckRounderMachine = GameObject.Find("ShowModles/AS_LuckRounderMatchine").GetComponent<LuckRounderMachine>();
		
		if( !m_RootObject )
		{
			m_RootObject = this.gameObject;
		}

		Create();

		m_AwardBornPoint		= GameObject.Find("CollisionModles/AwardBronPoint/AICenter").transform;
		
		// Uses m_nHP as it stands when Start runs, so an HP value set in the inspector scales both
		// thresholds.
		m_nHPSection[0] = (int)(m_nHP * 0.3f);
		m_nHPSection[1] = (int)(m_nHP * 0.6f);

		string strAtt = "CollisionModles/AttackResultDetection";
		m_clsAttackResultDetection = GameObject.Find( strAtt ).GetComponent<AttackResultDetection>();

		m_objItemsRoot = GameObject.Find( "ItemsRoot" );
	}

	public int Create()
	{
		for(int i = 0; i < MaxTarget; ++i )
		{
			// Only slots with an assigned prefab spawn a target, and those slots need a TargetPos
			// entry.
			if( TargetObject[i] ) 
			{
				TargetEntity[i] = (GameObject)Instantiate( TargetObject[i], TargetPos[i].transform.position, TargetPos[i].transform.rotation );
				TargetEntity[i].transform.parent = TargetPos[i].transform;
			}
		}

		return 0;
	}

	void Update () 
	{
		for(int i = 0; i < MaxTarget; ++i )
		{
			if( TargetEntity[i] ) 
			{
				// Targets released by Harmed fall under gravity and are removed here. A destroyed
				// entry then reads as empty to Resurgence.
				if( TargetEntity[i].transform.position.y < -2.0f )
				{
					Destroy( TargetEntity[i] );
				}
			}
		}

		UpdateState ();
	}

	void UpdateState()
	{
		switch( m_nNPCState )
		{
		case Npc_State.Normal:
			// The hit animation is left to finish before the state's own animation and face come
			// back. Harmed2 shows face 1, and the other living states show face 0.
			if( !m_AnimObj.animation.IsPlaying( m_strAttacked ) )
			{
				ChangeFace(0);
				m_AnimObj.animation.CrossFade(m_strStandup);				
			}
			break;

		case Npc_State.Harmed1:
			if( !m_AnimObj.animation.IsPlaying( m_strAttacked ) )
			{
				ChangeFace(0);
				m_AnimObj.animation.CrossFade(m_strHarmed1);
			}
			break;

		case Npc_State.Harmed2:
			if( !m_AnimObj.animation.IsPlaying( m_strAttacked ) )
			{
				ChangeFace(1);
				m_AnimObj.animation.CrossFade(m_strHarmed2);
			}
			break;

		case Npc_State.IsDeath:
			// Waits for the death animation to end, then moves to Disappear so the award and
			// destruction happen on the next frame.
			if( !m_AnimObj.animation.IsPlaying(m_strDeath) )
			{
				m_nNPCState = Npc_State.Disappear;

				if( GlobalClass.GetCurScence() != GlobalClass.ScenceName.UserGuide )
				{
					m_clsLuckRounderMachine.AddLuckCount(1);	//天降好运气
				}
			}
			break;

		case Npc_State.Disappear:
			CreateKillNpcAward();
			
			Destroy(m_RootObject);
			break;
		}

		// addtion state
		float fTime;
		switch( m_nNPCAddtionState )
		{
		case Npc_Addtion_State.Venenation:
			m_fDeltaVenenationTime += Time.deltaTime;
			// The test is strictly greater than 2, and any time beyond 2 carries over to the next
			// tick because 2 is subtracted rather than the timer reset.
			if( m_fDeltaVenenationTime > 2.0f )
			{
				fTime							 = 2.0f;
				m_fVenenationTime				-= fTime;
				m_fDeltaVenenationTime			-= fTime;

				Coin.MagiceHurtData tagMagicData;
				tagMagicData.nData				= GetPosIndex();
				tagMagicData.fMagicHurt			= fTime;
				tagMagicData.eEffect			= Coin.MagicEffect.Venom;
				// OnMagicHurt plays the poison particles and subtracts 2 HP, or does nothing once
				// the monster is dying.
				OnMagicHurt(tagMagicData);
			}
			if( m_fVenenationTime <= 0.0f ) 
			{
				m_nNPCAddtionState				= Npc_Addtion_State.None;
				m_fVenenationTime				= 0.0f;
				m_fDeltaVenenationTime			= 0.0f;

				VenomEnable( false );
			}
			break;
		}
	}

	void ChangeFace(int nIndex)
	{
		if( m_clsShowRender == null ) return;

		// The face is the renderer's second material, and its texture is assigned only when it
		// differs.
		if( m_clsShowRender.materials[1].mainTexture != FaceTexture[nIndex] )
		{
			m_clsShowRender.materials[1].mainTexture = FaceTexture[nIndex];
		}
	}

	// Hit event
	void OnCollisionEnter( Collision collision )
	{
		if( m_nNPCState >= Npc_State.IsDeath ) return;
		
		// Only coin clones match. Renaming the coin below makes its later collisions fail this
		// test, so one coin hurts one monster once.
		if( collision.rigidbody.name == "AICoin(Clone)")
		{
			if (collision.rigidbody.velocity.magnitude > GlobalClass.g_fBeInjuredMagnitude)
			{
				m_AudioClip.Play();

				collision.rigidbody.name += "_HitTheTarget";

				OnHurt( collision.gameObject );
			}
		}
	}

	void OnHurt( GameObject Obj )
	{
		//HP features
		float fPercent;
		m_clsAttackResultDetection.CaculateAttackResult(Obj.transform, out fPercent);

		// The hit-detection percent scales the coin power and the product is truncated, so power
		// 10 at 0.55 gives 5.
		float fHurt = (int)(GlobalClass.m_nCointAttackPower * fPercent);

		Coin.MagicEffect eType = Obj.GetComponent<Coin>().GetCoinMagicEffect();
		// Lightning adds damage equal to the physical part, so a 5 hit removes 10 HP. Fire and
		// poison add nothing here but start their own effects.
		float fMagicHurt = CaculateMagicHurt(Obj.transform,eType, fHurt);
		m_nHP -= (int)(fHurt + fMagicHurt);
		
		UpateNpcState();
	}

	//法师之怒，魔法攻击
	public void OnMagicHurt(Coin.MagiceHurtData tagData)
	{
		// As for coin hits, a dead or disappearing monster takes no poison tick or fire.
		if( m_nNPCState >= Npc_State.IsDeath ) return;

		// Negative damage is dropped with no particles and no HP change, while zero still plays
		// the effect's particles.
		if (tagData.fMagicHurt >= 0)
		{
			Transform clsTransform;
			if( TargetObject_Effect )
			{
				clsTransform = TargetObject_Effect.transform;
			}
			else
			{
				clsTransform = transform;
			}
			// Particles appear at TargetObject_Effect when it is set, otherwise at this monster.
			var objParticles = (ParticleContrl)Instantiate(m_lstParticleContrl[(int)tagData.eEffect], clsTransform.position, clsTransform.rotation);
			objParticles.Play ();
		}
		else
		{
			tagData.fMagicHurt = 0.0f;
			return;
		}
		m_nHP -= (int)tagData.fMagicHurt;
		
		UpateNpcState();
	}

	void UpateNpcState()
	{
		// With thresholds 6 and 12: HP 13 or more only plays the hit animation and keeps the
		// state, 7 to 12 enters Harmed1, 1 to 6 enters Harmed2, and 0 or less starts death.
		// Nothing in this chain moves the state back to Normal.
		if( m_nHP > m_nHPSection[1] )
		{
			Harmed(-1);
		}
		else if( m_nHP > m_nHPSection[0] && m_nHP <= m_nHPSection[1] )
		{
			Harmed(0);
		}
		else if( m_nHP > 0 && m_nHP <= m_nHPSection[0] )
		{
			Harmed(1);
		}
		else if( m_nHP <= 0 )
		{
			ReadyToDie();
		}
	}

	void Harmed(int nIndex)
	{
		// Every hit shows the hurt face and the hit animation, and UpdateState restores the
		// state's face once the animation finishes.
		ChangeFace(1);
		m_AnimObj.animation.CrossFade(m_strAttacked);
		switch( nIndex )
		{
		case 0:
			m_nNPCState = Npc_State.Harmed1;
			break;
		case 1:
			m_nNPCState = Npc_State.Harmed2;
			break;
		}


		// reset
		if(nIndex >= 0 && TargetEntity[nIndex])
		{
			TargetEntity[nIndex].transform.parent = null;
			TargetEntity[nIndex].rigidbody.useGravity = true;
		}
	}

	void ReadyToDie()
	{
		// IsDeath blocks further coin and magic damage, so this runs once per death. Experience is
		// added only in Game1.
		m_AnimObj.animation.CrossFade(m_strDeath);
		m_nNPCState = Npc_State.IsDeath;
		if( GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1 )
		{
			//经验
			GlobalClass.AddExperience(m_nEXP);
		}

		//音效调整
		m_AudioDeadClip.Play();
	}

	void Resurgence()
	{
		// Brings the monster back at 2 HP in Normal state and respawns a target in each slot that
		// is empty.
		m_nHP = 2;
		m_AnimObj.animation.CrossFade(m_strStandup);
		m_nNPCState = Npc_State.Normal;
		
		for(int i = 0; i < MaxTarget; ++i )
		{
			if( TargetEntity[i] == null) 
			{
				TargetEntity[i] = (GameObject)Instantiate( TargetObject[i], TargetPos[i].transform.position, TargetPos[i].transform.rotation );
				TargetEntity[i].transform.parent = TargetPos[i].transform;
			}
		}
	}

	//杀NPC的奖励
	void CreateKillNpcAward()
	{
		// In the challenge scene a kill only raises the kill counter and drops nothing.
		if( GlobalClass.GetCurScence() == GlobalClass.ScenceName.ChallengesGame )
		{
			ChallengeGame.s_nKillMonsters++;
			return ;
		}
		if( m_NpcAwardObj )
		{
			// The drop starts 0.3 above the monster and receives an upward velocity change of 2.
			Vector3 vec3Pos			= new Vector3(gameObject.transform.position.x,
		                                      gameObject.transform.position.y + 0.3f,
		                                      gameObject.transform.position.z);
			
			GameObject Coins 		= (GameObject)Instantiate(m_NpcAwardObj, vec3Pos, gameObject.transform.rotation);
			Coins.transform.parent	= m_objItemsRoot.transform;
			Coins.rigidbody.AddForce(Vector3.up * 2.0f, ForceMode.VelocityChange);

			// The integer Random.Range excludes its upper bound, so the index runs from 0 to
			// Length-1. The item type is m_eAwardType plus that index, so with three textures and
			// index 2 the type is m_eAwardType + 2. The award types must be consecutive enum
			// values in AwardTexture's order.
			int nIndex				= Random.Range(0, AwardTexture.Length);
			Coins.GetComponent<Coin>().SetMainTexture(AwardTexture[nIndex]);
			Coins.GetComponent<Coin>().SetType( (Coin.ItemType)((int)m_eAwardType + nIndex) );
			
			if( GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1 )
			{
				GlobalStatistics.AddAwardItem( (Coin.ItemType)((int)m_eAwardType + nIndex), true );
			}
		}
	}

	//法师之怒奔雷
	public float CaculateMagicHurt(Transform clsTransform, Coin.MagicEffect eEffect, float fPhysicsHurts)
	{
		// -1 means no effect: only Coin.MagicEffect.None leaves it in place, so no particles play
		// and 0 is returned. The other listed effects set 0 or more and play their particles.
		float fHurt = -1;

		switch(eEffect)
		{
		case Coin.MagicEffect.BaseEffect: 
			fHurt = 0;
			break;
		case Coin.MagicEffect.Lightning: 
			fHurt = fPhysicsHurts;
			break;
		case Coin.MagicEffect.Fire : 
			{
				Debug.Log("CaculateMagicHurt:" + eEffect);
				fHurt = 0;

				Coin.MagiceHurtData tagMagicData;
				tagMagicData.nData			= GetPosIndex();
				tagMagicData.fMagicHurt		= fPhysicsHurts;
				tagMagicData.eEffect		= eEffect;
				// Fire deals no extra damage to this monster. It sends the physical damage, with
				// this monster's position index, up the hierarchy as OnFireAttack.
				gameObject.SendMessageUpwards("OnFireAttack", tagMagicData);
			}
			break;
		case Coin.MagicEffect.Venom :
			{
				fHurt = 0;

				//中毒
				m_nNPCAddtionState			= Npc_Addtion_State.Venenation;
				// A new poison hit restarts the full 10 seconds and the tick timer.
				m_fVenenationTime			= 10.0f;
				m_fDeltaVenenationTime		= 0;
				VenomEnable( true );
			}
			break;
			
		case Coin.MagicEffect.None:
			break;
		}

		if( fHurt >= 0.0f )
		{
			var objParticles = (ParticleContrl)Instantiate(m_lstParticleContrl[(int)eEffect], clsTransform.position, clsTransform.rotation);
			objParticles.Play ();
		}
		else
		{
			fHurt = 0.0f;
		}

		return fHurt;
	}

	public void SetPosIndex(int nIndex)
	{
		m_nPosIndex = nIndex;
	}
	
	public int GetPosIndex()
	{
		return m_nPosIndex;
	}

	void VenomEnable(bool bVenom)
	{
		if( bVenom )
		{
			// At most one smoke effect exists at a time, and it is destroyed when poison ends.
			if( m_EntVenomSmokeEffect != null )
			{
				return ;
			}

			Transform clsTransform;
			if( TargetObject_Effect )
			{
				clsTransform = transform;
			}
			else
			{
				clsTransform = transform;
			}

			m_EntVenomSmokeEffect 				= (GameObject)Instantiate(m_objVenomSmokeEffect,clsTransform.position, clsTransform.rotation);
			m_EntVenomSmokeEffect.transform.parent = clsTransform;
		}
		else
		{
			if( m_EntVenomSmokeEffect != null )
			{
				Destroy( m_EntVenomSmokeEffect );
			}
		}
	}
}
