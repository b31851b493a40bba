/*
 * Wraps the object's AudioSource so a sound plays once and then removes its own object. Awake
 * applies the global volume and starts playback, and Update destroys the object once playback
 * stops while m_bPlayOnWake is true.
 */
using UnityEngine;

public class AudioEffect : MonoBehaviour
{
    private AudioSource m_AudioClip;
    public bool m_bPlayOnWake = true;
    
	// Use this for initialization
	void Awake () {
		m_AudioClip = this.gameObject.GetComponent<AudioSource>();
		GlobalClass.UpdateSoundVolume(m_AudioClip);
		
        if(m_bPlayOnWake && !m_AudioClip.isPlaying)
        {
            	m_AudioClip.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
        if (m_bPlayOnWake && !m_AudioClip.isPlaying)
        {
            Object.Destroy(this.gameObject);
        }
	}

    public void PlaySound()
    {
		 m_bPlayOnWake = true;
        if (m_bPlayOnWake && !m_AudioClip.isPlaying)
        {
            m_AudioClip = this.gameObject.GetComponent<AudioSource>();
            m_AudioClip.Play();
        }
    }

    public void PlaySound(bool bDistory)
    {
        // Passing false keeps the object alive after playback ends, because Update only destroys
        // it while this flag is true.
        m_bPlayOnWake = bDistory;
        if (!m_AudioClip.isPlaying)
        {
            m_AudioClip = this.gameObject.GetComponent<AudioSource>();
            m_AudioClip.Play();
        }
    }

    public bool IsPlay()
    {
        return m_AudioClip.isPlaying;
    }

    public void Destroy()
    {
        m_AudioClip.Stop();
        Object.Destroy(this.gameObject);
    }
}
