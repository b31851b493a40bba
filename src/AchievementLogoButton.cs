using UnityEngine;

public class AchievementLogoButton : MonoBehaviour
{
	int m_nIndex = -1;

	UIImageButton m_clsLogo;
	UISprite m_clsLogoSprite;
	AchievementDataFile.AchievementState m_eState;

	// Use this for initialization
	void Start ()
	{
		// Init runs before the lookups below so that SetData, which may be called before Start,
		// still finds the button and sprite.
		Init();

		//徽标
		m_clsLogo = gameObject.GetComponentInChildren<UIImageButton>();
		m_clsLogoSprite = m_clsLogo.GetComponentInChildren<UISprite>();
		UIEventListener.Get(gameObject).onClick = OnButtonDown;
	}

	void Init()
	{
		//徽标
		if (m_clsLogo == null)
		{
			m_clsLogo = gameObject.GetComponentInChildren<UIImageButton>();
			if (m_clsLogo == null)
			{
				Debug.LogError("0.0");
			}
		}

		if (m_clsLogoSprite == null)
		{
			m_clsLogoSprite = m_clsLogo.GetComponentInChildren<UISprite>();
			if (m_clsLogoSprite == null)
			{
				Debug.LogError("0.0");
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void SetData(int nIndex, AchievementDataFile.AchievementState eState, string strLogoName)
	{
		m_nIndex = nIndex;
		m_eState = eState;

		Init();
		
		// An empty logo name stands for a filler slot from the list filters; the sprite and button
		// are then disabled so the slot shows nothing and takes no click.
		if (strLogoName.Length > 0)
		{
			m_clsLogo.enabled = true;
			m_clsLogoSprite.enabled = true;
			m_clsLogoSprite.spriteName = m_clsLogo.hoverSprite = m_clsLogo.normalSprite = m_clsLogo.pressedSprite = strLogoName;
			m_clsLogoSprite.MakePixelPerfect();
		}
		else
		{
			//如果没有找到指定名字的成就，则隐藏
			m_clsLogoSprite.spriteName = m_clsLogo.hoverSprite = m_clsLogo.normalSprite = m_clsLogo.pressedSprite = strLogoName;
			m_clsLogoSprite.enabled = false;
			m_clsLogo.enabled = false;
		}
	}

	void OnButtonDown(GameObject button)
	{
		Debug.Log("OnButtonDown：" + m_nIndex);
		if (!m_clsLogo.enabled)
		{
			return;
		}
		// Sends the achievement index, not the slot position, up the hierarchy; the panel receives
		// it in ReceiveDetailAchvInfo.
		gameObject.SendMessageUpwards("ReceiveDetailAchvInfo", m_nIndex);
	}
}
