/*
 * One-shot particle effect that destroys itself when finished. The default Sleep state keeps the
 * object alive until Play is called. Play starts the system and any audio source and switches to
 * Play. Update then waits for the system to stop and destroys the object. If no ParticleSystem can
 * be found, Play goes straight to Destroy.
 */
using UnityEngine;

public class ParticleContrl : MonoBehaviour
{
    public ParticleSystem m_clsParticle;
    public AudioSource m_AudioClip;
    ParticleState m_eParticleState;

    public enum ParticleState
    {
        Sleep,
        Play,
        Destroy
    }

    // Use this for initialization
    void Start ()
    {
        //get Partile system component
        if ( null == m_clsParticle )
        {
            // Falls back to a ParticleSystem on this object when none is assigned.
            m_clsParticle = gameObject.GetComponent<ParticleSystem>();
        }
        if( m_AudioClip )
        {
            GlobalClass.UpdateSoundVolume( m_AudioClip ); 
	    }
    }
	
	// Update is called once per frame
	void Update ()
    {
        switch (m_eParticleState)
        {
            // Nothing happens until Play is called, so an unplayed effect stays in the scene.
            case ParticleState.Sleep:          
                break;
            case ParticleState.Play:
                if ( m_clsParticle.isPlaying == false )
                {
                    m_eParticleState = ParticleState.Destroy;
                }
                break;
            case ParticleState.Destroy:
                Destroy(gameObject);
                break;
        }
    }

    public void Play() 
    {
        //get Partile system component
        if (null == m_clsParticle)
        {
            // Repeated here because Play may run before Start, for example right after
            // Instantiate.
            m_clsParticle = gameObject.GetComponent<ParticleSystem>();
        }

        if (m_clsParticle)
        {
            m_clsParticle.Play();
            m_eParticleState = ParticleState.Play;
            if( m_AudioClip )
            {
                m_AudioClip.Play();
            }
        }
        else
        {
            // With no particle system there is nothing to wait for, so the object is removed on
            // the next Update.
            m_eParticleState = ParticleState.Destroy;
        }
    }
}
