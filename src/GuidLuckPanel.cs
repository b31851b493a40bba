/*
 * A tutorial step run by a per-frame state machine: it adds one luck count to the wheel, waits
 * until the wheel reports Stop, calls CreateAward(0), passes through the delay state and then
 * sends OnNextStep upward.
 */
using UnityEngine;

public class GuidLuckPanel : BaseMenu 
{
	private enum State
	{
		Sleep = 0,
		LuckRoundBegin,
		WaitingLuckRoundEnd,
		WaitingTime,
		Destroy,
	};

	private LuckRounderMachine m_clsLuckRounderMachine;
	private State m_eState;
	private float MAX_DELAY_TIME = 2;
	private float m_fDelayTime = -1;


	// Use this for initialization
	void Start () 
	{
		m_clsLuckRounderMachine = GameObject.Find("ShowModles/AS_LuckRounderMatchine").GetComponent<LuckRounderMachine>();
		m_eState = State.LuckRoundBegin;
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch(m_eState)
		{
		case State.LuckRoundBegin:
			{
				m_clsLuckRounderMachine.AddLuckCount(1);
                m_eState = State.LuckRoundBegin;
                m_eState = State.WaitingLuckRoundEnd;
			}break;
		case State.WaitingLuckRoundEnd:
			{
				if(LuckRounderMachine.LuckRounderAnimState.Stop == m_clsLuckRounderMachine.GetCurState())
				{
					m_clsLuckRounderMachine.CreateAward(0);
					m_eState = State.WaitingTime;
				}
			}break;
		case State.WaitingTime:
			{
				if(m_fDelayTime > 0)
				{
					m_fDelayTime -= Time.deltaTime;
				}
				else
				{
					m_eState = State.Destroy;
				}
			}break;
		case State.Destroy:
			{
				SendMessageUpwards("OnNextStep");
				// Sleep has no case in the switch, so Update does nothing further and OnNextStep
				// is sent once.
				m_eState = State.Sleep;
			}break;
		}
	}
} 
