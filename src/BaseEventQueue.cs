/*
 * Plays queued random events one at a time, using a state machine that advances in Update. The
 * head of m_lstItemQueue is the current event throughout. AddItemEffect appends an event and wakes
 * the machine from Idle. RequesBoard asks GameEventBoard to show the event and retries about once
 * a second while it refuses. WaitingBoardEnd then idles until OnBoardAnimIsEnd is called. That
 * call shows the UI, activates the matching controller manager and starts a five-step countdown
 * that ticks once per second. CloseEffect then hides the UI, drops the head and goes on to the
 * next event or back to Idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseEventQueue : BaseMenu 
{
    public UISprite m_uiLogo;
    public UILabel  m_uiNumber;
    public BaseMenu m_UIRoot;
    private int     m_nNumber = 0;
    private float   m_fDeltatime;
    private BaseControlerManager[] m_lstBaseControlerManager;

    public enum ItemPorcess
    {
        Idle,
        RequesBoard,
        SleepRequesBoard,
        WaitingBoardEnd,
        Timer_Process,
        Counter_Process,
        CloseEffect,
    }

    List<RandomEventBase.EventType> m_lstItemQueue = new List<RandomEventBase.EventType>();
    GameEventBoard m_clsGameEventBoard;
    ItemPorcess m_eItemPorcess = ItemPorcess.Idle;

    // Use this for initialization
    void Start ()
    {
        m_UIRoot.Show( false );
        // Both objects are looked up once by scene path. The manager list comes from the children
        // of the RandomEvent root at Start, so managers added later are not seen.
        m_clsGameEventBoard = (GameObject.Find( "UI Root (2D)/UIRoot/UIPanel/EventBoard" )).GetComponent<GameEventBoard>();
        Transform clsRandomEventRoot = (GameObject.Find( "CollisionModles/RandomEvent" )).GetComponent<Transform>();
        m_lstBaseControlerManager = clsRandomEventRoot.GetComponentsInChildren<BaseControlerManager> ( );
    }
	
	// Update is called once per frame
	void Update () 
    {
        switch( m_eItemPorcess )
        {
        case ItemPorcess.Idle:
            break;
        case ItemPorcess.RequesBoard:
                // Indexing [0] is valid here because this state is entered only from AddItemEffect
                // or CloseEffect, and both leave at least one queued item.
                Debug.Log( m_lstItemQueue[ 0 ] );
                if( m_clsGameEventBoard.EnableRandomEvent( m_lstItemQueue[ 0 ] ) )
                {
                    m_eItemPorcess = ItemPorcess.WaitingBoardEnd;
                }
                else
                {
                    m_eItemPorcess = ItemPorcess.SleepRequesBoard;
                    // Resetting the timer makes each refused request wait a full second before the
                    // next try.
                    m_fDeltatime = 0;
                }
            break;

        case ItemPorcess.SleepRequesBoard:
            m_fDeltatime += Time.deltaTime;
            if( m_fDeltatime > 1 )
            {
                m_eItemPorcess = ItemPorcess.RequesBoard;
            }
            break;

        case ItemPorcess.WaitingBoardEnd:break;
        case ItemPorcess.Timer_Process:
            {
                m_fDeltatime += Time.deltaTime;
                if(m_fDeltatime >1)
                {
                    // Subtracting one instead of zeroing keeps the leftover time, so ticks stay a
                    // second apart on average; 1.02 becomes 0.02.
                    m_fDeltatime--;
                    UpdateNumberData( m_lstItemQueue[ 0 ] );
                }
            }
            break;

        case ItemPorcess.Counter_Process:
            {
            }
            break;
        case ItemPorcess.CloseEffect:
            m_UIRoot.Show( false );
            if (m_lstItemQueue.Count > 0 )
            {
                m_lstItemQueue.RemoveAt( 0 );
            }
            // Any event queued during the effect is picked up here without passing through Idle.
            if( m_lstItemQueue.Count > 0 )
            {
                m_eItemPorcess = ItemPorcess.RequesBoard;
            }
            else
            {
                m_eItemPorcess = ItemPorcess.Idle;
            }
            break;
        }
	}

    void UpdateNumberData( RandomEventBase.EventType eType )
    {
        // Starting from 5, the label shows 4, 3, 2, 1, 0, and the effect closes on reaching 0,
        // about five seconds in.
        m_nNumber --;
        if( null != m_uiNumber )
        {
            m_uiNumber.text = m_nNumber.ToString();
        }
        if( m_nNumber <= 0 )
        {
            m_eItemPorcess = ItemPorcess.CloseEffect;
        }
    }

    public void AddItemEffect( RandomEventBase.EventType eType )
    {
        m_lstItemQueue.Add( eType );
        Debug.Log( "Add->lstItem:" + m_lstItemQueue.Count + "eType:" + eType );
        // Only an idle queue is woken. In any other state the new item waits behind the current
        // head.
        if( ItemPorcess.Idle == m_eItemPorcess ) 
        {
            m_eItemPorcess = ItemPorcess.RequesBoard;
        }
    }
    void SetItemEffect( RandomEventBase.EventType eType )
    {
        m_UIRoot.Show( true );
        m_eItemPorcess = ItemPorcess.Timer_Process;
        Debug.Log( m_eItemPorcess );
        m_nNumber = 5;
        ActiveEvent( eType );
        m_fDeltatime = 0;
    }

    public void OnBoardAnimIsEnd()
    {
        // Uses the head of the queue, which is the event the board was just asked to show.
        SetItemEffect( m_lstItemQueue[ 0 ] );
    }

    bool ActiveEvent( RandomEventBase.EventType eType )
    {
        // Stops at the first manager whose GetType() equals the event type, so only one manager
        // runs per event. Returns false if none match.
        for (int i = 0; i < m_lstBaseControlerManager.Length; i++)
        {
            if( eType == m_lstBaseControlerManager[ i ].GetType( ) )
            {
                m_lstBaseControlerManager[ i ].Active( true );
                Debug.Log( "ActiveEvent:" + eType ); 
                return true;
            }
        }
        return false;
    }
}
