/*
 * An event puppet with a countdown. Awake creates its floating timer and finds the event panel. On
 * its first Update the puppet shows the panel and icon. It then counts down one second at a time
 * and, on a timeout, a finish-line hit or a fall below y −2, moves to ReadyToDie. There it reports
 * to the factory through SendMessageUpwards, hides the panel, destroys the timer, plays a destroy
 * particle and destroys itself.
 */
using UnityEngine;

public class NpcPuppet : MonoBehaviour
{
    public Transform m_cslEntiyParent = null;
    public Transform m_EntCenterPoint = null;

    private enum PROCEES_STATE
    {
        Sleep		    =0,			
		RunTime		    =1,		
		ReadyToDie	    =2,			
		Death		    =3,		
    }
    private PROCEES_STATE m_eState = PROCEES_STATE.Sleep;

    public NpcEventTimer m_ObjTimerTemplate = null;
    private NpcEventTimer m_clsNpcEventTimer = null;
    public EmergencyEventControler.NPC_ICON_TYPE m_eNpcType = EmergencyEventControler.NPC_ICON_TYPE.Anana;
    EmergencyEventControler m_clsEmergencyEventControler = null;
    
    /// <summary>
    /// Default limit, used only when nothing has been set before Start.
    /// </summary>
    private float MAX_LIMIT_TIME = 30.0f;
    /// <summary>
    /// A negative value means no limit has been set yet.
    /// </summary>
    private float m_fCurTime = -1.0f;
    private bool m_bIsTimeOut = false;
    private float m_fDeltaTime = 0.0f;

    public ParticleContrl m_clsParticleDestory = null;

    private bool m_bIsGetFinishingLine = false;
    //==================================================================

    void Awake()
    {
        // The timer is created in Awake so that SetCurLimiteTime, which the factory calls right
        // after Instantiate, can format time before Start runs.
        m_clsNpcEventTimer = (NpcEventTimer)Instantiate(m_ObjTimerTemplate, gameObject.transform.position, Quaternion.Euler(Vector3.zero));
        m_clsNpcEventTimer.SetFollowParent(m_EntCenterPoint.transform);
        m_clsNpcEventTimer.transform.parent = m_cslEntiyParent;
        
        m_clsEmergencyEventControler = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/EmergencyEventControler").GetComponent<EmergencyEventControler>();
    }

    // Use this for initialization
    void Start()
    {
        if (m_fCurTime < 0)
        {
            SetCurLimiteTime(MAX_LIMIT_TIME);
        }

        UpdateTimer((int)m_fCurTime);
    }

    // Update is called once per frame
    void Update()
    {
        switch (m_eState)
        {
            case PROCEES_STATE.Sleep:
                m_clsNpcEventTimer.SetTime((int)m_fCurTime);
                m_eState = PROCEES_STATE.RunTime;

                m_clsEmergencyEventControler.Enable(true);
                m_clsEmergencyEventControler.SetIcon(m_eNpcType);

                UpdateTimer((int)m_fCurTime);
                break;
            case PROCEES_STATE.RunTime:
                if (m_fCurTime > 0)
                {
                    // Adds up frame time and removes one whole second at a time, carrying the
                    // remainder. For example, frames of 0.6 and 0.5 reach 1.1, which drops 60 to
                    // 59 and leaves 0.1. Only one second can pass per frame.
                    m_fDeltaTime += Time.deltaTime;
                    if (m_fDeltaTime > 1)
                    {
                        m_fCurTime--;
                        m_fDeltaTime--;
                        UpdateTimer((int)m_fCurTime);
                    }
                }
                else if (m_bIsTimeOut == false)
                {
                    m_bIsTimeOut = true;

                    m_clsNpcEventTimer.SetTime(0);
                    m_eState = PROCEES_STATE.ReadyToDie;
                }
                break;
            case PROCEES_STATE.ReadyToDie:
                m_eState = PROCEES_STATE.Death;
                // The flag is true only after the finish line was hit, and it decides whether the
                // factory pays the award.
                SendMessageUpwards("OnPuppetItemDestory", m_bIsGetFinishingLine);

                m_clsEmergencyEventControler.Enable(false);
                Destroy(m_clsNpcEventTimer.gameObject);
                ParticleContrl clsDestroyParticle = (ParticleContrl)Instantiate(m_clsParticleDestory, m_EntCenterPoint.position, m_EntCenterPoint.rotation);
                clsDestroyParticle.transform.parent = m_cslEntiyParent;
                clsDestroyParticle.Play();
                Destroy(gameObject);
                break;
            case PROCEES_STATE.Death:
                break;
        }

        // Falling below −2 ends the event. Unless the finish line was hit, no award is paid.
        if (transform.position.y < -2.0f)
        {
            m_eState = PROCEES_STATE.ReadyToDie;
        }
    }

    public void OnGetFinishingLine()
    {
        // Guards against repeated calls, since the finish-line trigger also calls this every frame
        // the puppet stays inside it.
        if (m_bIsGetFinishingLine == false)
        {
            m_bIsGetFinishingLine = true;
            m_eState = PROCEES_STATE.ReadyToDie;
        }
    }

    public bool IsTimeOut()
    {
        return m_bIsTimeOut;
    }

    /// <summary>
    /// Resets the fraction and the timeout so that a new limit starts counting cleanly.
    /// </summary>
    public void SetCurLimiteTime(float nTime)
    {
        m_fCurTime = nTime;
        m_bIsTimeOut = false;
        m_fDeltaTime = 0.0f;
        UpdateTimer((int)m_fCurTime);
    }

    void OnDisable()
    {
    }

    void UpdateTimer(int nTime)
    {
        // Shows the same formatted time on the floating label and on the panel.
        m_clsEmergencyEventControler.SetCurTime(m_clsNpcEventTimer.SetTime(nTime));
    }


    /// <summary>
    /// Returns true only while counting down. In other states the remaining time is −1.
    /// </summary>
    public bool GetNPCData(out GameObject Entity, out float fRemainingTime, out int nNPCType)
    {
        if (m_eState == PROCEES_STATE.RunTime)
        {
            Entity = gameObject;
            fRemainingTime = m_fCurTime;
            nNPCType = (int)m_eNpcType;
            return true;
        }
        Entity = gameObject;
        fRemainingTime = -1;
        nNPCType = (int)m_eNpcType;

        return false;
    }
}
