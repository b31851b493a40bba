/*
 * Places lightning strikes at a random subset of child transforms, one slot per frame. A run
 * starts from Active or the Alpha1 key at index 1, which skips this object's own transform, and
 * ends after the last child. The strikes are not parented, so each stays at its slot's world pose.
 */
using UnityEngine;

public class LightingManager : RandomEventBase
{
    Transform[]     m_lstLightings = null;
    public Lightning    m_clsLightning;
    private int     m_nLightIndex = 0;

    // Use this for initialization
    void Start()
    {
        m_lstLightings = gameObject.GetComponentsInChildren<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateFireLightningMaxtrix();
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            Active(true);
        }
    }

    public override void Active(bool bEnable)
    {
        m_bActive = bEnable;
        m_nLightIndex = 1;
    }

    private void UpdateFireLightningMaxtrix()
    {
        if (m_bActive)
        {
            // Random.Range(0,2) yields 0 or 1, giving each slot an even chance.
            if (1 == Random.Range(0, 2))
            {
                Lightning clsChildObject = (Lightning)Instantiate(m_clsLightning, m_lstLightings[m_nLightIndex].position, m_lstLightings[m_nLightIndex].rotation);
                // The call runs right after Instantiate, before the new strike's own Start, which
                // calls LightningRender again.
                clsChildObject.LightningRender(true);
            }
            m_nLightIndex++;
            if (m_nLightIndex >= m_lstLightings.Length)
            {
                m_bActive = false;
                m_nLightIndex = 0;
            }
        }
    }
}
