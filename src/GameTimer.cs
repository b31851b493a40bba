/*
 * Shows a time as minutes and seconds on two UIScore displays under the challenge timer panel.
 * Start finds both and sets 161 seconds.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour 
{
	private UIScore m_clsMinuter;
	private UIScore m_clsSecond;
	private UIPanel m_clsPanel;
	
	private string m_strDir;
	// Use this for initialization
	void Start () 
	{
		m_strDir = "UI Root (2D)/UIRoot/UIPanel/ChallengePanel/TimerPanel/";
		m_clsMinuter = GameObject.Find( m_strDir + "Time_Minute_Panel").gameObject.GetComponent<UIScore>();
		m_clsSecond = GameObject.Find( m_strDir + "Time_Second_Panel" ).gameObject.GetComponent<UIScore>();
		
		m_clsPanel = GetComponent<UIPanel>();
		
		SetTime( 161 );

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetTime( int nMinuter, int nSecond )
	{
		m_clsMinuter.SetTimeScore( nMinuter, true );
		m_clsSecond.SetTimeScore( nSecond, true );
	}
	
	/// <summary>
	/// Splits total seconds: 161 gives 161 / 60 = 2 minutes and 161 % 60 = 41 seconds.
	/// </summary>
	public void SetTime( int nSecond )
	{
		m_clsMinuter.SetTimeScore( nSecond / 60, true );
		m_clsSecond.SetTimeScore(  nSecond % 60, true  );
	}
	
}
