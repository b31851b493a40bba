/*
 * Shows a splash texture that fades in over 2 seconds, holds for 2 and fades out over 1. If a
 * second texture is assigned, it shows that one with the same timing. It then moves to the next
 * scene through GlobalClass.NextScence.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
    public Texture MainTexture_EN;
    public Texture MainTexture_CH;

    float m_fOldTime;
    Color m_Color;
    Color m_MainColore;
    UITexture m_Texture;

	bool m_bShowChineseText;
	// Use this for initialization
	void Start () 
    {
        //锁定大小
        Screen.SetResolution(640, 940, false);

        m_Texture = GetComponent<UITexture>();
		m_Texture.material.SetTexture("_MainTex", MainTexture_EN);
        m_Color = new Color(1,1,1,0);
        m_Color = Color.white;
        m_Color.a = 0.0f;
        m_Texture.color = m_Color;
        m_fOldTime = Time.time;
	}

	// Update is called once per frame
	void Update () 
    {
       float fCurTime = Time.time - m_fOldTime;
		if(fCurTime <= 2.0f)
        {
            // Adding a frame's share of one half each frame brings alpha from 0 to about 1 by the
            // 2-second mark.
            m_Color.a += Time.deltaTime / 2.0f;
            m_Texture.color = m_Color; 
        }
        else if(fCurTime > 2.0f && fCurTime <= 4.0f)
        { 
        }
        else if(fCurTime > 4.0f && fCurTime <= 5.0f)
        {
            m_Color.a -= Time.deltaTime / 1.0f;
            m_Texture.color = m_Color;
        }
        else if(fCurTime > 5.0f)
        {
				if(!m_bShowChineseText)
				{
					if(MainTexture_CH)
					{
						m_Texture.material.SetTexture("_MainTex", MainTexture_CH);
						// Restarting the clock replays the whole fade cycle for the second
						// texture. The flag makes the next pass leave the scene.
						fCurTime = m_fOldTime = Time.time;
						m_bShowChineseText = true;
					}
					else
					{
						GlobalClass.NextScence();
					}
				}
				else
				{
					m_Texture.material.SetTexture("_MainTex", MainTexture_EN);
               	 	GlobalClass.NextScence();
				}
        }
	}
}
