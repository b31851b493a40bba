/*
 * Base for random events. It holds an active flag that subclasses drive through Active, plus the
 * event kind set on the component.
 */
using UnityEngine;

public class RandomEventBase : MonoBehaviour
{

    public enum EventType
    {
        Lightning,
        Tornado,
        Murshroom,
        Fans,
        Brid,
        BigHead,
        Unknow
    }

    protected bool m_bActive = false;
    public EventType m_eType=EventType.Unknow;
    
    public bool IsActive()
    {
        return m_bActive;
    }

    //是否操作active
    public virtual void Active(bool bEnable)
    {
        m_bActive = bEnable;
    }

    /// <summary>
    /// Returns the configured event kind, not the runtime type.
    /// </summary>
    public EventType GetType()
    {
        return m_eType;
    }
}
