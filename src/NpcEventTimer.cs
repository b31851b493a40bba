/*
 * A floating countdown label that follows a target transform every frame and shows a number of
 * seconds as m:ss.
 */
using UnityEngine;

public class NpcEventTimer : MonoBehaviour
{
    Transform FllowObj = null;
    UILabel m_clsTimeText = null;

    void Start()
    {
        m_clsTimeText = gameObject.GetComponentInChildren<UILabel>();
    }

    public void SetFollowParent(Transform entTransFrom)
    {
        FllowObj = entTransFrom;
    }

    /// <summary>
    /// Example: 125 splits into 2 minutes and 5 seconds, and the second is padded to give "2:05".
    /// The label's text is returned so that callers can show the same string. Before Start has
    /// found the label, this returns "0:00" without formatting.
    /// </summary>
    public string SetTime(int nTime)
    {
        int nMinute = nTime / 60;
        int nSecond = nTime % 60;

        if (m_clsTimeText)
        {
            if (nSecond < 10)
            {
                m_clsTimeText.text = nMinute + ":0" + nSecond;
            }
            else
            {
                m_clsTimeText.text = nMinute + ":" + nSecond;
            }
            return m_clsTimeText.text;
        }
        return "0:00";
    }

    void Update()
    {
        if (FllowObj)
        {
            // Copies the target's world position into this object's local position.
            gameObject.transform.localPosition = new Vector3(FllowObj.position.x, FllowObj.position.y,
                FllowObj.position.z + 0f);
        }
    }
}
