/*
 * Raises and lowers this object's rigidbody between heights -0.37 and 0 at 0.5 units per second.
 * The child colliders are enabled while it rises or stays up, and disabled only after it is fully
 * down. MoveUp starts a move and plays the up or down sound. Update steps the move through
 * MoveTarget and, once the object is fully up, counts down the hold time and then lowers it again.
 * Keys 9 and 0 call MoveUp directly.
 */
using UnityEngine;

public class DeathPower : MonoBehaviour 
{
    public Rigidbody[] m_clsChildObject = new Rigidbody[2];

    private const float MAX_HIGH = 0.0f;
    private const float MIN_HIGH = -0.37f;
    private const float BASE_HOLD_ON_TIME = 10.0f;

    private bool m_bShow = false;
    public bool m_bIsMoving = false;
    private AudioSource m_AudioClipUp;
    private AudioSource m_AudioClipDown;

    /// <summary>
    /// Hold time applied on reaching the top. Every MoveUp call overwrites it, so the automatic
    /// lowering resets it to 10.
    /// </summary>
    public float MAX_HOLD_ON_TIME = BASE_HOLD_ON_TIME;
    public float m_fUpHoldonTime;

    private float m_fSpeed = 0.5f;

    void Start () 
    {
        if (!m_AudioClipUp)
        {
            m_AudioClipUp = GameObject.Find("3DSound/Machine/DefendPowerUp").GetComponent<AudioSource>();
        }
        GlobalClass.UpdateSoundVolume(m_AudioClipUp);
        if (!m_AudioClipDown)
        {
            m_AudioClipDown = GameObject.Find("3DSound/Machine/DefendPowerDown").GetComponent<AudioSource>();
        }
        GlobalClass.UpdateSoundVolume(m_AudioClipDown);

        EnableAllCollider(m_bShow);
    }
	
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            MoveUp(true, BASE_HOLD_ON_TIME);
        }
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            MoveUp(false,BASE_HOLD_ON_TIME);
        }

        if (m_bIsMoving)
        {
            // MoveTarget clears m_bIsMoving itself on arrival and returns it, so this assignment
            // keeps the same value.
            m_bIsMoving = MoveTarget(m_bShow);
        }
        else
        {
            if (m_bShow && m_fUpHoldonTime > 0.0f)
            {
                m_fUpHoldonTime -= Time.deltaTime ;
                if (m_fUpHoldonTime <= 0.0f)
                {
                    MoveUp(false, BASE_HOLD_ON_TIME);
                }
            }
        }
	}

    bool MoveTarget(bool bUp)
    {
        if (bUp)
        {
            // A full rise from -0.37 to 0 at 0.5 units per second takes about 0.74 seconds. The
            // height test reads the rigidbody's world y.
            gameObject.rigidbody.transform.Translate(Vector3.up * m_fSpeed * Time.deltaTime);
            if (rigidbody.position.y >= MAX_HIGH)
            {
                rigidbody.position = new Vector3(rigidbody.position.x, MAX_HIGH, rigidbody.position.z);
                m_bShow = true;
                m_bIsMoving = false;

                // Starts the hold countdown, which Update runs only while the object is shown and
                // not moving.
                m_fUpHoldonTime = MAX_HOLD_ON_TIME;
            }
        }
        else
        {
            gameObject.rigidbody.transform.Translate(Vector3.up * (-m_fSpeed) * Time.deltaTime);
            if (rigidbody.position.y <= MIN_HIGH)
            {
                rigidbody.position = new Vector3(rigidbody.position.x, MIN_HIGH, rigidbody.position.z);
                m_bShow = false;
                m_bIsMoving = false;


                // Colliders go off only here, after the descent ends, so they stay active while
                // the object sinks.
                EnableAllCollider(m_bShow);
            }
        }
        return m_bIsMoving;
    }

    public void MoveUp(bool bShow,float fHoldOnTime)
    {
        MAX_HOLD_ON_TIME = fHoldOnTime;
        m_bShow = bShow;
        m_bIsMoving = true;
        if (bShow)
        {
            // Colliders switch on before the rise starts, so they are active for the whole rise.
            EnableAllCollider(bShow);
            m_AudioClipUp.Play();
        }
        else
        {
            m_AudioClipDown.Play();
        }
    }

    /// <summary>
    /// True from the moment MoveUp(true) is called, not only once the top is reached. IsMoveShow
    /// tells whether a move is still running.
    /// </summary>
    public bool IsShow()
    {
        return m_bShow;
    }

    public bool IsMoveShow()
    {
        return m_bIsMoving;
    }

    private void EnableAllCollider (bool bEnable)
    {
        for (int nIndex = 0; nIndex < m_clsChildObject.Length; nIndex++)
        {
            if (m_clsChildObject[nIndex])
            {
                m_clsChildObject[nIndex].collider.enabled = bEnable;
            }
        }
    }
}
