/*
 * Once activated, walks this object's child spawn points one per frame. At each point it spawns a
 * mushroom parented to that point with a 3-in-5 chance, and it deactivates after the last point.
 */
using UnityEngine;

public class MushroomManager :RandomEventBase
{
    Transform[] m_lstTransforms;
    public GameObject m_clsMushroomTemp;
    int m_nIndex=0;
	// Use this for initialization
	void Start () {
        m_lstTransforms = gameObject.GetComponentsInChildren<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
        UpdateFireMaxtrixPos();
        //测试代码      
        if (GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha3))
        {
            Active(true);
        }
	}
	
    public override void Active(bool bEnable)
    {
        m_bActive = bEnable;
        // Index 1 skips entry 0, which GetComponentsInChildren fills with this object's own
        // transform.
        m_nIndex = 1;
    }
    
    void UpdateFireMaxtrixPos()
    {
        if (m_bActive)
        {
            // Range(0, 5) returns 0 to 4, and the values 2, 3 and 4 pass, which gives a 60%
            // chance.
            if (UnityEngine.Random.Range(0, 5) >= (5 - 3))
            {
                GameObject clsMushroom = (GameObject)GameObject.Instantiate(m_clsMushroomTemp, m_lstTransforms[m_nIndex].position, m_lstTransforms[m_nIndex].rotation);
                clsMushroom.transform.parent = m_lstTransforms[m_nIndex];
            }
            m_nIndex++;
        
            if (m_nIndex >= m_lstTransforms.Length)
            {
                m_bActive = false;
                m_nIndex = 0;
            }
        }
    }

}
