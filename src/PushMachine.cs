/*
 * Drives a pusher back and forth along z between a fixed top at MAX_DISTANCE and a bottom chosen
 * by the active level. Update flips the direction each time MoveUpAndDown reports that a bound was
 * reached. A raised level deepens only the next down stroke; after it, the active level drops back
 * to 0. Start must build the bound table and find the bonus light controller before any level is
 * set.
 */
using UnityEngine;

public class PushMachine : MonoBehaviour 
{
	private const float MAX_DISTANCE = 1.4119f;
	private const int MAX_LEVEL = 6;
	private const float MIN_DISTANCE_0 = 0.8439f;
	private const float MIN_DISTANCE_5 = -0.2921f;
	private const float DELTA_DISTANCE = -0.2272f;
	private float m_fSpeed = 0.3f;
	
	private float[] m_fMinLevel = new float[MAX_LEVEL];

	public bool m_bMoveDown = false;
	public Vector3 Oldpos;
	public bool m_bIsMoving = true;
		
	private int m_nCurLevel;
	private int m_nCurActiveLevel;
	private float m_fTestTime = 0;
	
	private BounsLightCtrl m_clsBounsLightCtrl = null;

	void Awake () 
	{
	
	}	
		
	void Start () 
	{
		// record old pos;
		Oldpos = rigidbody.position;
		for( int i = 0; i < MAX_LEVEL; i++ )
		{
			// Each level lowers the bottom by 0.2272. Level 0 is 0.8439 and level 5 is 0.8439 - 5
			// * 0.2272 = -0.2921, which equals MIN_DISTANCE_5.
			m_fMinLevel[i] = MIN_DISTANCE_0 + DELTA_DISTANCE * (float)i;
		}
				
		m_nCurActiveLevel = m_nCurLevel = 0;
		
		m_clsBounsLightCtrl = this.GetComponentInChildren<BounsLightCtrl>();
		if( m_clsBounsLightCtrl == null )
		{
			Debug.LogError( "m_clsBounsLightCtrl is NULL" );	
		}
	}
	
	void Update () 
	{
		// In the UserGuide scene the pusher stays still and the debug keys are ignored.
		if( GlobalClass.GetCurScence() == GlobalClass.ScenceName.UserGuide )
		{
			return ;
		}
		m_bIsMoving = MoveUpAndDown( m_bMoveDown );
		if( m_bIsMoving == false )
		{
			m_bIsMoving = true;
			// A false return means a bound was reached this frame, so the next frame moves the
			// other way.
			m_bMoveDown = !m_bMoveDown;
		}
		
		
		// Debug shortcuts: they act only in the debug mode that F1 switches on.
		if ( GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha1))
		{
			SetPushLeve(1);
		}
		if ( GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha2))
		{
			SetPushLeve(2);
		}
		if ( GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha3))
		{
			SetPushLeve(3);
		}
		if ( GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha4))
		{
			SetPushLeve(4);
		}
		if ( GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha5))
		{
			SetPushLeve(5);
		}
	}
	
	bool MoveUpAndDown( bool bDown )
	{
		// 移动
		if( bDown )
		{	
			m_fTestTime +=Time.deltaTime;
			// Distance per frame is deltaTime times 0.3. The stroke from 1.4119 down to level 0
			// (0.568) takes about 1.9 seconds.
			transform.rigidbody.transform.Translate(-Vector3.fwd * Time.deltaTime * m_fSpeed );
			if( rigidbody.position.z <= m_fMinLevel[m_nCurActiveLevel] )
			{
				// Snaps exactly onto the bound, keeping x and y from the start position, so
				// overshoot does not add up.
				rigidbody.position = new Vector3(Oldpos.x, Oldpos.y ,m_fMinLevel[m_nCurActiveLevel] );
				m_bIsMoving = false;
				// Later strokes go back to level 0 depth until SetPushLeve raises the level again.
				// The top level 5 also resets the stored level to 0 after lighting.
				m_nCurActiveLevel = 0;
				m_clsBounsLightCtrl.LightenBounsLight( m_nCurLevel );
				if( m_nCurLevel >= MAX_LEVEL - 1)
				{
					m_nCurLevel = 0;
				}
			}
		}
		else
		{
			m_fTestTime += Time.deltaTime;
			transform.rigidbody.transform.Translate(Vector3.forward * Time.deltaTime * m_fSpeed);
			if( rigidbody.position.z >= MAX_DISTANCE )
			{
				rigidbody.position = new Vector3(Oldpos.x, Oldpos.y , MAX_DISTANCE );
				m_bIsMoving = false;
				// The timer restarts at the top of every stroke.
				m_fTestTime = 0;
			}
		}
		return m_bIsMoving;
	}
	
	public void Init( int nLevet )
	{
		SetPushLeve( nLevet );
		// Unlike SetPushLeve, this does not deepen the next stroke. The level is stored and its
		// lights flash, but the depth stays at level 0.
		m_nCurActiveLevel = 0;
	}
	
	public void SetPushLeve( int nLevet )
	{
		m_nCurLevel = nLevet;
		// Clamps to at most 5, so AddPushLeve at level 5 stays at 5.
		if( m_nCurLevel >= MAX_LEVEL )
		{
			m_nCurLevel = MAX_LEVEL - 1;
		}
		m_nCurActiveLevel = m_nCurLevel;
		
		m_clsBounsLightCtrl.FlashLightenBounsLight( m_nCurLevel );
	}
	
	public void AddPushLeve()
	{
		SetPushLeve( GetPushLeve() + 1);	
	}
	
	public int GetPushLeve()
	{
		return m_nCurLevel;	
	} 
}
