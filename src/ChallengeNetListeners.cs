using UnityEngine;

public class ChallengeNetListeners : NetReciverBase 
{
	/// <summary>
	/// Starts at -3. Each press of key 1 in the debug mode that F1 switches on sends the current
	/// value and then steps it up, cycling the handler through result codes.
	/// </summary>
	private int m_nResult = -3;
	
	private ChallengeGame m_clsChallengeGame;
	
		// Use this for initialization
	void Awake () 
	{
	}
	
	void Start () 
	{
		m_clsChallengeGame = GameObject.Find( "UI Root (2D)/UIRoot/UIPanel" ).GetComponent<ChallengeGame>();
		if( m_clsChallengeGame == null )
		{
			Debug.LogError( "m_clsChallengeResultDialog is NULL" );	
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( GlobalClass.g_bShowDebugInfo && Input.GetKeyDown(KeyCode.Alpha1) )
		{
			m_clsChallengeGame.OnRevChallengeAccepteResult( m_nResult );
			m_nResult++;
		}
		
		// Each type is handled at most once, because m_nNetType is cleared every frame. Both
		// result types share m_nResult, so the last value received is the one passed on.
		switch( m_nNetType )
		{
		case NetComment.GAME_CHALLENGE_RESULT:
		{
			m_clsChallengeGame.OnRevChallengeResult( m_nResult );
			break;	
		}
		case NetComment.GAME_ACCEPT_CHALLENGE_RESULT:
		{
			m_clsChallengeGame.OnRevChallengeAccepteResult( m_nResult );
			break;	
		}
		}
		// clear net type
		m_nNetType = NO_MESSAGE;
	}
	
	public override void RCV_GAME_CHALLENGE_RESULT(tagAckChallengeResult nNetData)
	{
		base.RCV_GAME_CHALLENGE_RESULT(nNetData);
		// The value is only stored here. Update passes it to the challenge game.
		m_nResult = nNetData.nResult;
	}
	
	public override void RCV_GAME_ACCEPT_CHALLENGE_RESULT(tagAckAcceptChallengeResult nNetData)
	{	
		base.RCV_GAME_ACCEPT_CHALLENGE_RESULT(nNetData);
		m_nResult = nNetData.nResult;
	}
}
