/*
 * A tutorial step that lets the player fire m_FireCount shots through ShootButton. Each click
 * fires and decrements the count; at zero the panel waits MAX_DELAY_TIME seconds, counted down in
 * Update, then sends OnNextStep upward once and sleeps.
 */
using UnityEngine;

//Guide Shoot NPC...

public class GuidShootNpcPanel : BaseMenu 
{
	private enum ShootState
	{
		Sleep = 0,
		WaitingShoot,
		WaitingTime,
		Destroy,
	};
	
	public float MAX_DELAY_TIME = 0.8f;
	
	public int m_FireCount = 0;
	public GameObject ShootButton;
	
	private OpenFire m_clsOpenFire;
	private ShootState m_eShootState;
	private float m_fDelayTime = -1;
	
	// Use this for initialization
	void Start () 
	{
		//Touch event
		UIEventListener.Get(ShootButton).onClick += OnFireButtonDown;
		m_clsOpenFire = GameObject.Find("CollisionModles/AIPitchingMachineRoot/AIPitchingMachine/FirePoint").GetComponent<OpenFire>();
		
		m_eShootState = ShootState.WaitingShoot;
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch(m_eShootState)
		{
		case ShootState.WaitingShoot:
			{
				
			}break;
		case ShootState.WaitingTime:
			{
				// Counts down by frame time; with 0.8 seconds at 60 frames per second this takes
				// about 48 frames.
				if(m_fDelayTime > 0)
				{
					m_fDelayTime -= Time.deltaTime;
				}
				else
				{
					m_eShootState = ShootState.Destroy;
				}
			}break;
		case ShootState.Destroy:
			{
				SendMessageUpwards("OnNextStep");
				m_eShootState = ShootState.Sleep;
			}break;
		}
	}

	private void OnFireButtonDown(GameObject button)
	{
		// Once the count reaches zero further clicks are ignored, so Fire runs exactly m_FireCount
		// times.
		if(m_FireCount > 0)
		{
			m_clsOpenFire.Fire();
			m_FireCount--;
			if(m_FireCount <= 0)
			{
				m_fDelayTime = 0;
				m_eShootState = ShootState.WaitingTime;
				m_fDelayTime = MAX_DELAY_TIME;
			}
		}
	}


}
