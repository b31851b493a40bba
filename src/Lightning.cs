/*
 * Lightning strike that destroys items it touches. Start disables the collider, finds the child
 * Animation and calls LightningRender, which sets a thin scale, plays the clip and sets the state
 * to Sleep. Sleep plays the shared sound and moves to Render. Render waits until the clip is
 * playing, then enables the collider. ClearItem widens the strike to full size over
 * m_fScaleBigTime seconds, and Destroy removes it. While the collider is on, any colliding Item
 * has its Coin destroyed.
 */
using UnityEngine;

public class Lightning : MonoBehaviour
{
    enum LightState
    {
        Sleep,
        Render,
        ClearItem,
        Destroy,
    }
    public Animation m_clsEffect;
    LightState m_eLightState;
    float m_fOldTime;
    float m_fDeltaTime;
    bool m_bBiger = false;
    string m_strAnimName = "Lightning";
    float m_fScaleBigTime = 0.2f;
    AudioEffect m_LightningIn;
    // Use this for initialization
    void Start()
    {
        gameObject.collider.enabled = false;
        m_clsEffect = gameObject.GetComponentInChildren<Animation>( );
        LightningRender( true );

        if ( !m_LightningIn )
        {
            // The scene object itself is kept rather than a copy, so all strikes share one sound
            // source.
            m_LightningIn = GameObject.Find( "3DSound/RandomEventSound/Lightning" ).GetComponent<AudioEffect>( );
        }
	}

    // Update is called once per frame
    void Update()
    {
        if( Input.GetKeyDown( KeyCode.Alpha1) )
        {
        }
        switch (m_eLightState)
        {
            case LightState.Sleep:
                // Vibrates only when the shared sound is not already playing. If several strikes
                // start together, only the first one vibrates.
                if( !m_LightningIn.IsPlay() )
                {
                   GlobalClass.Vibrate( );
                }
                m_LightningIn.PlaySound( false );
                m_eLightState = LightState.Render;
                break;
            case LightState.Render:
                if (m_clsEffect.IsPlaying(m_strAnimName))
                {
                    m_eLightState = LightState.ClearItem;
                    gameObject.collider.enabled = true;
                    // The growth timer starts with this frame's delta instead of zero.
                    m_fDeltaTime = Time.deltaTime;
                }
                break;

            case LightState.ClearItem:
                if ( m_fDeltaTime >=  m_fScaleBigTime )
                {
                    m_eLightState = LightState.Destroy;
                }
                else
                {
                    m_fDeltaTime += Time.deltaTime;
                    // With 0.2 s and 0.05 s frames, the scale goes 0.5, 0.75, 1.0, and the next
                    // frame moves to Destroy.
                    float fScale = m_fDeltaTime / m_fScaleBigTime ;
                    gameObject.transform.localScale = new Vector3(fScale,1.0f, fScale);
                }
                break;
            case LightState.Destroy:
                //hide effect
               gameObject.collider.enabled = false;
               Destroy(gameObject);
                break;
        }
    }

    public void LightningRender(bool bEnable)
    {
        //set begin state of lightning.
        gameObject.transform.localScale = new Vector3(0.1f, 1.0f, 0.1f);
        m_clsEffect.Play( m_strAnimName );
        m_eLightState = LightState.Sleep;
    }

    void OnCollisionEnter(Collision collision)
    {
        if ( collision.rigidbody.tag == "Item")
        {
            // Every Item-tagged body that hits the strike is expected to carry a Coin component.
            collision.gameObject.GetComponent<Coin>().DestroyCoin();
        }
    }

    void OnCollisionStay(Collision collision)
    {
        if (collision.rigidbody.tag == "Item")
        {
            collision.gameObject.GetComponent<Coin>().DestroyCoin();
        }
    }
}
