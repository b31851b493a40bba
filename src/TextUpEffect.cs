/*
 * Floating label effect: the text rises 150 units per second and fades over two seconds, then its
 * object is destroyed.
 */
using UnityEngine;

public class TextUpEffect : MonoBehaviour
{
    private float m_fSpeed = 150f;
    private float m_fMaxTime = 2f;
    private float m_fTestTime;
    private UILabel m_clsLable;

    private Color m_Color;
    // Use this for initialization
    void Start()
    {
        m_Color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        m_fTestTime = 0f;
        m_clsLable = gameObject.GetComponent<UILabel>();

        m_Color = m_clsLable.color;
    }

    // Update is called once per frame
    void Update()
    {
        m_fTestTime += Time.deltaTime;
        // Alpha drops by one half per second from the label's own starting alpha, so an opaque
        // label reaches zero just as it is destroyed.
        m_Color.a -= Time.deltaTime / m_fMaxTime;
        m_clsLable.color = m_Color;

        transform.Translate(Vector3.up * Time.deltaTime * m_fSpeed);

        if (m_fTestTime >= m_fMaxTime)
        {
            Destroy(gameObject);
        }
    }
}
