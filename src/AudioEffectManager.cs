using UnityEngine;


// 游戏中所有的音效设置的总控制点
public class AudioEffectManager : MonoBehaviour {

    // 保存UI的按钮音效
    UIButtonSound[] m_lstUIButtonSound;


    void Awake()
    {
        m_lstUIButtonSound = gameObject.GetComponentsInChildren<UIButtonSound>();

        Debug.Log("m_lstUIButtonSound.Length:" + m_lstUIButtonSound.Length);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Sets the same volume on every collected button sound; the value is passed through unchanged.
    /// </summary>
    public void UpdateAllSoundVolume(float fVolume)
    {
        for (int i = 0; i < m_lstUIButtonSound.Length; i++)
        {
            m_lstUIButtonSound[i].volume = fVolume;
        }
    }
}
