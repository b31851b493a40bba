/*
 * Clover event that grows, rotates, falls and then destroys itself, playing sounds on entry and
 * while rotating. Start calls Active, which resets the state to Sleep and plays the Grow clip, and
 * then finds the two sound templates by scene path. The first Update in Sleep spawns the entry
 * sound and moves to Up. Each later state waits for its clip to stop and cross-fades to the next.
 * The rotate sound copy lives only during Rotate.
 */
using UnityEngine;

public class CloverFansControl : RandomEventBase {

    enum ProceesState
    {
        Sleep,
        Up,
        Rotate,
        Down,
        Destory,
    }
    ProceesState m_eProceesState;

    string m_strUpName      = "Grow";
    string m_strRotateName  = "Rotate";
    string m_strDwonName    = "Fall";
    
    AudioEffect m_EntityIn = null;
    AudioEffect m_EntityRotate = null;
    AudioEffect m_clsRotateSound = null;
	// Use this for initialization
    void Start ()
    {
        // Active runs before the sound lookups. This works because the sounds are only used from
        // Update, which runs after Start.
        Active( true );
        
        if ( !m_EntityIn )
        {          
            m_EntityIn = GameObject.Find( "3DSound/RandomEventSound/CloverIn" ).GetComponent< AudioEffect >();
        }
        if ( !m_EntityRotate )
        {
            m_EntityRotate = GameObject.Find( "3DSound/RandomEventSound/CloverRotate" ).GetComponent< AudioEffect >();
        }
    }

    public override void Active(bool bEnable)
    {
        base.Active(bEnable);
        m_eProceesState = ProceesState.Sleep;
        if (!animation.IsPlaying(m_strUpName))
        {
            animation.Play(m_strUpName);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        switch(m_eProceesState)
        {
            case ProceesState.Sleep:
                 m_eProceesState = ProceesState.Up;
                // The sound copies are parented to the clover so they follow it.
                AudioEffect clsAudioEffect =(AudioEffect) Instantiate(m_EntityIn, gameObject.transform.position, gameObject.transform.rotation);
                clsAudioEffect.transform.parent = gameObject.transform;
                clsAudioEffect.PlaySound();
                break;
            case ProceesState.Up:
                if( !animation.IsPlaying( m_strUpName ) )
                {
                    animation.CrossFade(m_strRotateName);
                    m_eProceesState = ProceesState.Rotate;
                     // Kept in a field so the Rotate state can remove it when rotation ends.
                     m_clsRotateSound =(AudioEffect) Instantiate(m_EntityRotate, gameObject.transform.position, gameObject.transform.rotation);
                     m_clsRotateSound.transform.parent = gameObject.transform;
                     m_clsRotateSound.PlaySound( false );
                }
                break;
            case ProceesState.Rotate:
                if( !animation.IsPlaying( m_strRotateName ) )
                {
                    animation.CrossFade(m_strDwonName);
                    m_eProceesState = ProceesState.Down;
                    // The rotate sound is set only on the Up→Rotate step, so it exists whenever
                    // this runs.
                    m_clsRotateSound.Destroy();
                }
                break;
            case ProceesState.Down:
                if( !animation.IsPlaying( m_strDwonName ) )
                {
                    m_eProceesState = ProceesState.Destory;
                }
                break;
            case ProceesState.Destory:
                // Reached one frame after the Fall clip stops.
                Destroy(gameObject);
                break;
        }
	}
}
