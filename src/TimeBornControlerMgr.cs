using UnityEngine;

public class TimeBornControlerMgr : BaseControlerManager
{
    float m_fDelaTime = 0;//时间控制

    public float m_fMinTime = 0.3f;
    public float m_fMaxTime = 1.0f;

    float m_fLimiteTime = 0;
	
    /// <summary>
    /// While active, steps through the spawn points one at a time at random intervals until
    /// m_nMaxBornNumber items have been born.
    /// </summary>
    protected override void UpdateFireMaxtrixPos()
    {
        if (m_bActive)
        {
            m_fDelaTime += Time.deltaTime;
            // m_fLimiteTime starts at 0, so the first point is handled on the first active frame.
            if (m_fDelaTime < m_fLimiteTime)
            {
                return;
            }
            // The leftover time is carried into the next interval, not dropped.
            m_fDelaTime -= m_fLimiteTime;

            m_fLimiteTime = UnityEngine.Random.Range(m_fMinTime, m_fMaxTime);
			
            //最后一个必须喷出
            if (m_nMaxBornNumber >= m_lstTransforms.Length - m_nIndex)
            {
                Born(m_nIndex);
                m_nMaxBornNumber--;
            }
            else
            {
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    Born(m_nIndex);
                    m_nMaxBornNumber--;
                }
            }

            m_nIndex++;
            // Resetting everything here makes the next activation start clean from point 0; the
            // last point ends it too when the quota is larger than the points.
            if (m_nMaxBornNumber <= 0 || m_nIndex >= m_lstTransforms.Length)
            {
                m_bActive = false;
                m_nIndex = 0;
                m_nMaxBornNumber = 0;
                m_fDelaTime = 0;
                m_fLimiteTime = 0;
            }
        }

    }
}
