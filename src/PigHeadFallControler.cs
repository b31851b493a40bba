/*
 * Drives the pig-head event. Init sets the enter, shock and exit animation names and starts the
 * enter animation and its sound. The running phase switches the table board's EarthdinManager
 * effect on and off.
 */
using UnityEngine;

public class PigHeadFallControler : BaseNpcEventControl
{
    EarthdinManager m_clsEarthdinManager;

    AudioEffect m_EntityIn;
    AudioEffect m_EntityDown;
    
    protected override void Init()
    {
        base.Init();
        m_strMoveInName = "Enter";
        m_strRunningName = "Shock";
        m_strMoveOutName = "Out";
        base.Active(true);
        m_eProceesState = ProceesState.MoveIn;
        if (!gameObject.animation.IsPlaying(m_strMoveInName))
        {
            gameObject.animation.Play(m_strMoveInName);
        }
         
        m_clsEarthdinManager = GameObject.Find("CollisionModles/TableBoard").GetComponent<EarthdinManager>();

        if (!m_EntityIn)
        {
            m_EntityIn = GameObject.Find("3DSound/RandomEventSound/PigIn").GetComponent<AudioEffect>();	
        }
        if (!m_EntityDown)
        {
            m_EntityDown = GameObject.Find("3DSound/RandomEventSound/PigDown").GetComponent<AudioEffect>();	
        }

        // Passing false stops this shared scene sound object from destroying itself after it
        // plays, so later events can reuse it.
        m_EntityIn.PlaySound(false);
    }
    
    protected override void OnRuningBegin()
    {
        base.OnRuningBegin();
        m_clsEarthdinManager.OnEarthdin(true);

        // Vibrates only when the landing sound is not already playing, so overlapping starts do
        // not vibrate twice.
        if(false == m_EntityDown.IsPlay() )
        {
            GlobalClass.Vibrate();
        }
        m_EntityDown.PlaySound(false);
    }
    
    protected override void OnRuningEnd()
    {
        base.OnRuningEnd();
        m_clsEarthdinManager.OnEarthdin(false);
    }
}
