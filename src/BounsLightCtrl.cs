/*
 * Drives a row of bonus lights. nCurBounsLightCount tracks how many are lit, and the light at that
 * position is set flashing as the next one. LightenOneBounsLight advances by one step, while
 * LightenBounsLight and FlashLightenBounsLight set the count directly. The first two wrap to zero
 * and switch every light off once the count reaches the row length, and they return true when that
 * happens.
 */
using UnityEngine;

public class BounsLightCtrl : MonoBehaviour
{
	//当前亮灯数量
	int nCurBounsLightCount;
	//红利灯列表
	LightControl[] m_listBounsLight;

	// Use this for initialization
	void Start ()
	{
		//初始化红利灯列表
		m_listBounsLight = gameObject.GetComponentsInChildren<LightControl>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// 点亮一盏灯，当灯已经全亮时，自动关闭所有灯
	/// </summary>
	/// <returns>灯是否已全亮并被关闭</returns>
	public bool LightenOneBounsLight()
	{
		bool bRet = false;

		//熄灭当前灯
		m_listBounsLight[nCurBounsLightCount].Show(false);
		//播放静态亮灯效果
		m_listBounsLight[nCurBounsLightCount].PlayLightFlashAnim(LightControl.LightState.Light_Show);

		//更新下一盏灯
		nCurBounsLightCount ++;
		// With 5 lights, the fifth call takes the count from 4 to 5, resets every light, and the
		// flash then moves to light 0.
		if (nCurBounsLightCount >= m_listBounsLight.Length)
		{
			//关闭所有灯
			nCurBounsLightCount = 0;
			for (int i = 0; i < m_listBounsLight.Length; ++i)
			{
				m_listBounsLight[i].Show(false);
				m_listBounsLight[i].PlayLightFlashAnim(LightControl.LightState.Light_Hide);
			}
			bRet = true;
		}
		//点亮下一盏灯处于闪烁状态
		m_listBounsLight[nCurBounsLightCount].PlayLightFlashAnim(LightControl.LightState.Light_Flash);

		return bRet;
	}

	public bool LightenBounsLight(int nCount)
	{
		bool bRet = false;
		//关闭所有灯
		nCurBounsLightCount = nCount;
		if (nCurBounsLightCount >= m_listBounsLight.Length)
		{
			nCurBounsLightCount = 0;
			for (int i = 0; i < m_listBounsLight.Length; ++i)
			{
				m_listBounsLight[i].Show(false);
				m_listBounsLight[i].PlayLightFlashAnim(LightControl.LightState.Light_Hide);
			}
			bRet = true;
		}
		else
		{
			for (int i = 0; i < m_listBounsLight.Length; ++i)
			{
				m_listBounsLight[i].Show(false);
				if (i < nCurBounsLightCount)
				{
					m_listBounsLight[i].Show(true);
				}
			}
		}
		//点亮下一盏灯处于闪烁状态
		m_listBounsLight[nCurBounsLightCount].Show(false);
		//播放静态亮灯效果
		m_listBounsLight[nCurBounsLightCount].PlayLightFlashAnim(LightControl.LightState.Light_Flash);
		
		return bRet;
	}

	/// <summary>
	/// 直接点亮灯，参数表示已经被点亮的灯，不是被点亮后的灯
	/// </summary>
	/// <param name="nCount">已经被点亮的灯的数量</param>
	/// <returns></returns>
	public bool FlashLightenBounsLight(int nCount)
	{
		bool bRet = false;
		//关闭所有灯
		nCurBounsLightCount = nCount;
		// There is no wrap here: a count at or past the row length just plays the flash on every
		// light, and the method always returns false.
		for (int i = 0; i < m_listBounsLight.Length; ++i)
		{
			m_listBounsLight[i].Show(false);
			if (i < nCurBounsLightCount)
			{
				m_listBounsLight[i].Show(true);
				//播放静态亮灯效果
				m_listBounsLight[i].PlayLightFlashAnim(LightControl.LightState.Light_Flash);
			}
		}

		return bRet;
	}
}
