/*
 * Blinks or holds a renderer's visibility. A timed play started by PlayLightFlashAnim toggles
 * visibility until its duration passes and then hands control back to m_nLightState, which each
 * frame hides, shows or keeps blinking the renderer. Show sets both the renderer and that state at
 * once.
 */
using UnityEngine;

public class LightControl : MonoBehaviour
{
	public enum LightState
	{
		Light_Hide,
		Light_Show,
		Light_Flash,
	}
	
	private float 		m_fStartAnimTime;
	private float       m_fCurTime;
	public float        m_fFlashTime = 0.1f;
	public float		m_fMaxAnimTime = 1.0f;
	public LightState 	m_nLightState;
	
	/// <summary>
	/// True while a timed play runs; Update checks it before the steady state.
	/// </summary>
	private bool 		m_bIsPlaye = false;
	private bool		m_bIsShow = false;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (m_bIsPlaye)
		{
			FlashLight(false);
		}
		else
		{
			switch (m_nLightState) 
			{
				case LightState.Light_Hide:
                    renderer.enabled = false;
					break;
				
				case LightState.Light_Show:
                    renderer.enabled = true;
					break;
				
				case LightState.Light_Flash:
					FlashLight(true);
					break;
			}
		}
	}
	
	public void PlayLightFlashAnim (LightState nLightState)
	{
		// Both timestamps restart, so the first toggle waits a full flash interval and the
		// duration is counted from now.
		m_fStartAnimTime = m_fCurTime = Time.time;
        m_bIsPlaye = true;
		m_nLightState = nLightState;

		switch (m_nLightState) 
		{
			case LightState.Light_Hide:
				m_bIsShow = false;
				break;
			
			case LightState.Light_Show:
				m_bIsShow = true;
				break;
			
			case LightState.Light_Flash:
				m_bIsShow = true;
				break;
        }
    }

    public void PlayLightFlashAnim(LightState nLightState, float fFlashTime, float fMaxAnimTime)
    {
        m_fFlashTime = fFlashTime;
        m_fMaxAnimTime = fMaxAnimTime;
        PlayLightFlashAnim(nLightState);
    }
	
	public bool IsPlay ()
	{
		return m_bIsPlaye;
	}
	
	public bool IsShowLight ()
	{
		return m_bIsShow;
	}
	
	public void Show (bool bShow)
	{
        renderer.enabled = bShow;
		m_bIsShow = bShow;
        if (m_bIsShow)
        {
            m_nLightState = LightState.Light_Show;
        }
        else
        {
		    m_nLightState = LightState.Light_Hide;
        }
	}
	
	void FlashLight (bool bLoop)
	{
		// Toggles once per elapsed interval. With 0.1 s flashes and a 1.0 s duration, a timed play
		// ends on the first toggle after one second, about ten toggles in, and visibility stays on
		// whichever side that toggle set.
		if ((Time.time - m_fCurTime) > m_fFlashTime)
		{
			renderer.enabled = !renderer.enabled;
			m_fCurTime = Time.time;
			if (!bLoop && ((Time.time - m_fStartAnimTime) > m_fMaxAnimTime))
			{
				m_bIsPlaye = false;
			}
		}
	}
}
