/*
 * Spawns tornadoes along animated child paths. Active picks a random path and, if that path is
 * idle, places a tornado clone on it and plays the path animation. While active, Update clears
 * each path whose animation has stopped, and it stays active only while some path still plays.
 */
using UnityEngine;

public class TornadoManager : RandomEventBase
{
    public RandomEventBase m_clsTornadoTemp;
    Animation[] m_clsTornadoPath;
    RandomEventBase[] m_clsCloneTornado;
    // Use this for initialization
	void Start () {
	    m_clsTornadoPath = gameObject.GetComponentsInChildren<Animation>();
        // The clone array runs parallel to the paths, with one slot per path.
        m_clsCloneTornado = new RandomEventBase[m_clsTornadoPath.Length];
        
	}
	
	// Update is called once per frame
	void Update () {
	//测试代码
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            Active(true);
        }
        if (m_bActive)
        {
            // The flag is cleared first and set again by any path still playing, so activity ends
            // once every path has stopped.
            m_bActive = false;
            for (int i = 0; i < m_clsTornadoPath.Length; i++)
            {
                if (!m_clsTornadoPath[i].isPlaying)
                {
                    ClearEffect(i);
                }
                    
                else
                {
                    m_bActive = true;
                }

            }
        }
	}
    public override void Active(bool bEnable)
    {
        base.Active(bEnable);
        if(bEnable)
        {
            int nIndex = UnityEngine.Random.Range(0,(m_clsTornadoPath.Length));
            Debug.Log(nIndex+" "+Time.time);
            // A busy path spawns nothing, but the base call has still marked the manager active.
            if (!m_clsTornadoPath[nIndex].isPlaying)
            {
                m_clsCloneTornado[nIndex]= (RandomEventBase)GameObject.Instantiate(m_clsTornadoTemp, m_clsTornadoPath[nIndex].transform.position, m_clsTornadoPath[nIndex].transform.rotation);
                // The clone takes the path's scale and is parented to the path, so the path
                // animation carries it.
                m_clsCloneTornado[nIndex].transform.localScale = m_clsTornadoPath[nIndex].transform.localScale;
                m_clsCloneTornado[nIndex].Active(bEnable);
                m_clsCloneTornado[nIndex].transform.parent = m_clsTornadoPath[nIndex].transform;
                m_clsTornadoPath[nIndex].Play();
            }
        
        }
    }
    void ClearEffect(int Index)
    {
        if (m_clsTornadoPath[Index])
        {
            m_clsTornadoPath[Index].Stop();
        }
        // A clone that is already destroyed compares false here, so clearing the same path again
        // skips it.
        if (m_clsCloneTornado[Index])
        {
            GameObject.Destroy(m_clsCloneTornado[Index].gameObject);
        }
    }
}
