/*
 * Base for NPC event objects that play three named animation clips in turn (move in, running, move
 * out) and then destroy their GameObject. Start calls Init, which subclasses override to set the
 * clip names, start the first clip and set the state. OnRuningBegin and OnRuningEnd are hooks run
 * at the two middle transitions. MyUpdate runs every frame before the state check. The state
 * defaults to Sleep, in which nothing happens until a subclass moves it on.
 */
using UnityEngine;

public class BaseNpcEventControl : RandomEventBase {

    protected enum ProceesState
    {
        Sleep,
        MoveIn,
        Running,
        MoveOut,
        Destory,
    }

    protected ProceesState m_eProceesState;
    
    protected string m_strMoveInName    = "MoveIn";
    protected string m_strRunningName   = "Running";
    protected string m_strMoveOutName   = "MoveOut";

	// Use this for initialization
    void Start ()
    {
        Init();
	}

    /// <summary>
    /// Empty here, so activating a base NPC control has no effect of its own.
    /// </summary>
    public override void Active(bool bEnable)
    {
    }

    protected virtual void Init( )
    {
    }

    protected virtual void OnRuningBegin()
    { 

    }

    protected virtual void OnRuningEnd()
    {
 
    }

    protected virtual void MyUpdate()
    {

    }

    // Update is called once per frame
	void Update ()
    {
        MyUpdate();
        switch(m_eProceesState)
        {
            case ProceesState.Sleep:
                break;

            case ProceesState.MoveIn:

                // Each phase ends when its clip is no longer playing. CrossFade then blends into
                // the next clip before the hook runs.
                if( !animation.IsPlaying( m_strMoveInName ) )
                {
                    animation.CrossFade( m_strRunningName );
                    OnRuningBegin();
                    m_eProceesState = ProceesState.Running;
                }
                break;

            case ProceesState.Running:

                if( !animation.IsPlaying( m_strRunningName ) )
                {
                    animation.CrossFade( m_strMoveOutName );
                    OnRuningEnd();
                    m_eProceesState = ProceesState.MoveOut;
                }
                break;
            
            case ProceesState.MoveOut:
                if( !animation.IsPlaying( m_strMoveOutName ) )
                {
                    m_eProceesState = ProceesState.Destory;
                }
                break;

            // This case runs on the first frame after MoveOut has finished.
            case ProceesState.Destory:
                 GameObject.Destroy( gameObject );
                break;
        }
	}
}
