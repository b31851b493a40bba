using UnityEngine;

 
public class AudioSetting : MonoBehaviour 
{
	public AudioSource m_AudioClipSpare = null;
	public bool m_bIsBlackSound = true;
	
	// Use this for initialization
	void Start () 
	{
		// The volume is applied before Play, so the sound starts at the set level.
		if( m_bIsBlackSound == true && m_AudioClipSpare )
		{
			GlobalClass.UpdateBlackAudioVolume( m_AudioClipSpare );
			m_AudioClipSpare.Play();
		}
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
	}
}
