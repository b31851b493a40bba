/*
 * Keeps game-wide state in static fields so it survives scene loads: the data file objects, the
 * scene recorders, UI references, volumes and the current scene. Awake creates the file objects
 * only if they don't exist yet, reads them all, and records the scene chosen in the inspector.
 * Start then finds this scene's objects by hierarchy path and loads player coins, level and pool
 * values into them. Coin, pool and experience changes go through static methods that update
 * PlayerData and refresh the UI, mostly only in Game1. Files are saved on Escape, pause, quit and
 * every scene change, and each scene change passes through the loading scene.
 */
using UnityEngine;

public class GlobalClass : MonoBehaviour
{
	/// <summary>
	/// Used as the label of the OnGUI button, which is drawn only while g_bShowFPSInfo is set.
	/// </summary>
	const string m_strVersionInfo = "内部开发版本(Version:1.27.5)";

	/// <summary>
	/// The values are cast to int and used as scene indices by Application.LoadLevel and
	/// GetLoadSceneIndex, so their order has to match the build's scene list.
	/// </summary>
	public enum  ScenceName
	{
		MainMenu = 0,
		Game1 = 1,
		ChallengesGame = 2,
		UserGuide = 3,
		Loading = 4,

	};

	// Pixels per based （像素对应的金币）
	const float m_fPPB = 1.0f/2.0f;

	/// <summary>
	/// Static, so it survives scene loads and carries the target scene to the loading scene. Awake
	/// overwrites it with the inspector value m_nCurScenceName.
	/// </summary>
	static ScenceName m_nScenceName = ScenceName.Game1;

	/// <summary>
	/// UpdateAddPoolPoint turns each batch of 3 counted coins into m_nAddPoolNum pool points.
	/// </summary>
	const int m_nMaxCoinNum = 3;

	const int m_nAddPoolNum = 1;

	/// <summary>
	/// When false, Start skips every scene lookup, and Update skips the level-up handling.
	/// </summary>
	public bool m_bIsGameScene = true;

	public static bool g_bShowFPSInfo = false;
	public static bool g_bShowDebugInfo = false;
	public static bool g_bShowDebugDialog = false;
	public ScenceName m_nCurScenceName = ScenceName.Game1;
	
	static TxtPlayerDataFile g_clsTxtPlayerDataFile = null;
	public static TxtTestFile g_clsTxtTestFile = null;
	public static TxtPlayerItemDataFile g_clsTxtPlayerItemDataFile = null;
	static TxtSetingFile g_clsTxtSetingFile = null;
	public static AchievementDataFile g_clsAchievementDataFile = null;

	static ScenceRecorder m_clsScenceRecorder = null;
	static MachineRecorder m_clsMachineRecorder = null;
	static NPCEventRecorder m_clsNPCEventRecorder = null;
	/// <summary>
	/// Set by AddExperience when the level changes, then handled and cleared by the next Update in
	/// Game1.
	/// </summary>
	static bool g_bIsUpgrad = false;

	static GameUI m_clsGameUI = null;
	static ChallengeGame m_clsChallengeUI = null;
	IntensifyUnLockBoard m_clsIntensifyUnLockBoard = null;
	public static int m_nBasePower = 1;
	public static int m_nCointAttackPower = 10;
	public static float g_fBeInjuredMagnitude = 0.8f;

	public static float m_fBlackAudioVolume = 1.0f;
	public static float m_fSoundVolume = 1.0f;

	static int m_nBasePoolScore;
	static UIScore m_clsJackpotScorePanel = null;
	static UIScore m_clsJackpotScorePanel3D = null;

	static ConversionBoard m_clsConversionBoard;
	/// <summary>
	/// Keeps the leftover count between UpdateAddPoolPoint calls.
	/// </summary>
	static int m_nTempFireCoinCount = 0;

	public static void Vibrate()
	{
		Handheld.Vibrate();
	}

	public static int GetLoadSceneIndex()
	{
		return (int)m_nScenceName;
	}

	public static TxtSetingFile GetSettingFile()
	{
		return g_clsTxtSetingFile;
	}

	public static TxtPlayerDataFile GetPlayerFile()
	{
		return g_clsTxtPlayerDataFile;
	}

	void Awake()
	{
		// init date
		if( null == g_clsTxtPlayerDataFile )
		{
			g_clsTxtPlayerDataFile = new TxtPlayerDataFile();
		}
		
		if( null == g_clsTxtTestFile )
		{
			g_clsTxtTestFile = new TxtTestFile();
		}

		if( null == g_clsTxtPlayerItemDataFile )
		{
			g_clsTxtPlayerItemDataFile = new TxtPlayerItemDataFile();
		}

		if( null == g_clsTxtSetingFile )
		{
			g_clsTxtSetingFile = new TxtSetingFile();
		}

		if( null == g_clsAchievementDataFile )
		{
			g_clsAchievementDataFile = new AchievementDataFile();
		}

		ReadAllFiles();
		
		GlobalStatistics.Init();

		// Assigned last, so that GetCurScence in Start already returns this scene's inspector
		// value.
		m_nScenceName = m_nCurScenceName;
	}

	// Use this for initialization
	void Start()
	{
		Screen.SetResolution( 640, 940, false );

		if (m_bIsGameScene) {
			// init related things
			if( GetCurScence() == ScenceName.Game1 )
			{
				// GameObject.Find returns null for a missing path, so a renamed object makes the
				// GetComponent call throw here.
				m_clsGameUI = GameObject.Find( "UI Root (2D)/UIRoot/UIPanel").GetComponent<GameUI>();
				
				m_clsJackpotScorePanel = GameObject.Find( "UI Root (2D)/UIRoot/UIPanel/LuckPoolBoard/luckScorePanel" ).GetComponent< UIScore >();
				m_clsJackpotScorePanel.SetScoreText( PlayerData.g_tagPlayerData.m_nPoolCoins );
				
				m_clsScenceRecorder = GameObject.Find( "ItemsRoot").GetComponent<ScenceRecorder>();

				m_clsMachineRecorder = GameObject.Find( "MachineRecorder").GetComponent<MachineRecorder>();

				m_clsNPCEventRecorder = GameObject.Find( "NPCTimerEvent").GetComponent<NPCEventRecorder>();
				if( ! m_clsNPCEventRecorder )
				{
					Debug.LogError( "!m_clsNPCEventRecorder" );
				}
				
				m_clsIntensifyUnLockBoard = GameObject.Find( "UI Root (2D)/UIRoot/UIPanel/UnLockBoard" ).GetComponent<IntensifyUnLockBoard>();
				if( ! m_clsIntensifyUnLockBoard )
				{
					Debug.LogError( "!m_clsIntensifyUnLockBoard" );
				}
				else
				{
					m_clsIntensifyUnLockBoard.Show( false );
				}

				m_clsConversionBoard = GameObject.Find( "UI Root (2D)/UIRoot/UIPanel/ConversionBoard" ).GetComponent<ConversionBoard>();
				if( ! m_clsConversionBoard )
				{
					Debug.LogError( "!m_clsConversionBoard" );
				}
				else
				{
					m_clsConversionBoard.Show( false );
				}
			}
			else if( GetCurScence() == ScenceName.ChallengesGame )
			{
				m_clsChallengeUI = GameObject.Find( "UI Root (2D)/UIRoot/UIPanel").GetComponent<ChallengeGame>();
			}
			
			// Runs for every game scene, so each of them needs this 3D panel at this path.
			m_clsJackpotScorePanel3D = GameObject.Find( "ShowModles/AS_Mogufang_1/AS_Caijinchi_1/luckScorePanel" ).GetComponent< UIScore >();
			m_clsJackpotScorePanel3D.SetScoreText( PlayerData.g_tagPlayerData.m_nPoolCoins );
			
			InitTotalScore();
		}


	}
	
	// Update is called once per frame
	void Update()
	{	
		// if you need control UI ,you can Press "M" or menu key( only in Android device)
		if( Input.GetKeyDown(KeyCode.M/*Android : Menu*/) )
		{
			g_bShowDebugDialog = ! g_bShowDebugDialog;
		}

		// Press "ESC" to save all files
		if( Input.GetKeyDown(KeyCode.Escape) )
		{
			SaveAllFiles();
		}

		if (m_bIsGameScene) {

			// m_clsIntensifyUnLockBoard is an instance field, so the static AddExperience cannot
			// reach it. It passes the level change through g_bIsUpgrad instead, and the board is
			// told here.
			if( GetCurScence() == ScenceName.Game1 && g_bIsUpgrad )
			{
				m_clsIntensifyUnLockBoard.OnPlayerLevelChange( PlayerData.g_tagPlayerData.nCurLevel );
				g_bIsUpgrad = false;
			}
		}
	}

	public static void UpdateBlackAudioVolume( AudioSource clsAudioSource )
	{
		clsAudioSource.volume = m_fBlackAudioVolume;
	}

	public static void UpdateBlackAudioVolume( AudioSource clsAudioSource, float fSound )
	{
		m_fBlackAudioVolume = fSound;
		clsAudioSource.volume = m_fBlackAudioVolume;
	}

	/// <summary>
	/// The int argument is stored directly as the volume.
	/// </summary>
	public static void UpdateBlackAudioVolume( int fSound )
	{
		m_fBlackAudioVolume = fSound;
	}

	public static void UpdateSoundVolume( AudioSource clsAudioSource )
	{
		clsAudioSource.volume = m_fSoundVolume;
	}

	public static void ReadAllFiles()
	{
		// Each file gets Init with its name before ReadFile.
		g_clsTxtSetingFile.Init( "g_clsTxtSetingFile", true);
		g_clsTxtSetingFile.ReadFile();

		g_clsTxtTestFile.Init( "g_clsTxtTestFile", true);
		g_clsTxtTestFile.ReadFile();

		g_clsTxtPlayerDataFile.Init( "g_clsTxtPlayerFile", true );
		g_clsTxtPlayerDataFile.ReadFile();

		g_clsTxtPlayerItemDataFile.Init( "g_clsTxtPlayerItemDataFile", true );
		g_clsTxtPlayerItemDataFile.ReadFile();

		g_clsAchievementDataFile.Init( "g_clsAchievementDataFile", true );
		g_clsAchievementDataFile.ReadFile();
	}

	public static void SaveAllFiles()
	{
		g_clsTxtSetingFile.WriteFile();
		g_clsTxtTestFile.WriteFile();
		g_clsTxtPlayerDataFile.WriteFile();
		g_clsTxtPlayerItemDataFile.WriteFile();
		g_clsAchievementDataFile.WriteFile();

		// Unity's bool test on objects skips recorders that were never found or were destroyed.
		// Only Start in Game1 assigns them.
		if( m_clsScenceRecorder )
		{
			m_clsScenceRecorder.WriteFile();
		}

		if( m_clsMachineRecorder )
		{
			m_clsMachineRecorder.WriteFile();
		}

		if( m_clsNPCEventRecorder )
		{
			m_clsNPCEventRecorder.WriteFile();
		}

	}

	void OnGUI()
	{
		// The version button toggles the debug dialog, the same as pressing M in Update.
		if( g_bShowFPSInfo && GUI.Button( new Rect( 110, 0, 200, 22 ), m_strVersionInfo ) )
		{
				g_bShowDebugDialog = ! g_bShowDebugDialog;
		}

		GlobalStatistics.ShowData();
	}

	void OnApplicationPause( bool pause )
	{
		if( pause )
		{
			SaveAllFiles();
		}
	}

	void OnApplicationQuit()
	{
		SaveAllFiles();
	}

	void OnDisable()
	{
	}

	public static ScenceName GetCurScence()
	{
		return m_nScenceName;
	}

	/// <summary>
	/// Saves before switching, then always loads the loading scene (index 4), which reads the
	/// target through GetLoadSceneIndex.
	/// </summary>
	public static void NextScence( ScenceName nScenceName )
	{
		SaveAllFiles();
		m_nScenceName = nScenceName;
		// load loading
		Application.LoadLevel((int)ScenceName.Loading);
	}

	/// <summary>
	/// Switches between MainMenu and Game1. Any other current scene is reloaded through the loading
	/// scene.
	/// </summary>
	public static void NextScence()
	{
		switch( m_nScenceName )
		{
		case ScenceName.MainMenu:
			m_nScenceName = ScenceName.Game1;
			break;
		case ScenceName.Game1:
			m_nScenceName = ScenceName.MainMenu;
			break;
		}

		NextScence( m_nScenceName );
	}

	static int InitTotalScore()
	{
		if( GetCurScence() == ScenceName.Game1 ||
		    GetCurScence() == ScenceName.UserGuide)
		{
			m_clsGameUI = GameObject.Find( "UI Root (2D)/UIRoot/UIPanel").GetComponent<GameUI>();
			m_clsGameUI.SetPlayerCoins( PlayerData.g_tagPlayerData.m_nMyCoins );
			m_clsGameUI.SetPlayerLevel( PlayerData.g_tagPlayerData.nCurLevel );
			m_clsGameUI.SetLevelPercent( PlayerData.g_tagPlayerData.fLevePercent );
		}
		else if( GetCurScence() == ScenceName.ChallengesGame)
		{
			// In the challenge scene the 3D jackpot panel is set to a fixed value instead of the
			// player's pool.
			m_clsJackpotScorePanel3D.SetToScoreText( 1209 );
		}

		return PlayerData.g_tagPlayerData.m_nMyCoins;
	}

	/// <summary>
	/// When bFire is true, one shot coin is counted in the statistics after the score has been
	/// applied.
	/// </summary>
	public static int UpdateTotalScore( int nAddScore, bool bFire )
	{
		int nRet = UpdateTotalScore( nAddScore );

		if( true ==  bFire )
		{
			GlobalStatistics.m_tagStatisticsData.nShootCoinCont += 1;
		}

		return nRet;
	}

	/// <summary>
	/// Example: calls with 2 and then 2 give a total of 4. That reaches 3, so 1 is left and one
	/// pool point is added. Each call adds at most one point, so a count of 7 from 0 leaves 4.
	/// </summary>
	public static void UpdateAddPoolPoint( int nCount )
	{
		m_nTempFireCoinCount += nCount;
		if( m_nTempFireCoinCount >= m_nMaxCoinNum )
		{
			m_nTempFireCoinCount -= m_nMaxCoinNum;
			AddPoolPoint( m_nAddPoolNum );
		}

	}

	public static bool AddPoolPoint( int nPoolPoint )
	{
		if( GetCurScence() != ScenceName.Game1 )
		{
			// not game 1 , not have pool pointer
			return false;
		}
		
		// Only withdrawals are checked. A negative amount larger than the current pool is logged
		// and refused, and the pool stays unchanged.
		if( nPoolPoint <= 0 && PlayerData.g_tagPlayerData.m_nPoolCoins < (-nPoolPoint) )
		{
			Debug.Log( "警告！奖池额度不够！奖池：" +  PlayerData.g_tagPlayerData.m_nPoolCoins + "  支付额：" + (nPoolPoint) );
			return false;
		}
		
		PlayerData.g_tagPlayerData.m_nPoolCoins += nPoolPoint;

		// Stores the new value again and refreshes the jackpot panels.
		SetVirtualPoolPoint( PlayerData.g_tagPlayerData.m_nPoolCoins );

		return true;
	}

	
	public static int UpdateTotalScore( int nAddScore )
	{	
		// Catches the change that takes a balance of 1 to 9 down to zero or below. Example: with 5
		// coins, nAddScore -5 and base power 1, the balance becomes 5 + (-5) = 0, which matches.
		if (  nAddScore <= 0 && 
		        PlayerData.g_tagPlayerData.m_nMyCoins < 10 && 
		        PlayerData.g_tagPlayerData.m_nMyCoins > 0 &&
		        PlayerData.g_tagPlayerData.m_nMyCoins + nAddScore * m_nBasePower <= 0
		    )
		{
			// The post-increment compares the old count, so the board opens only on the third such
			// event and after it (old count 2 onward). m_clsConversionBoard is assigned only in
			// Game1's Start.
			if( AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.CoinZero].nCurCount ++ > 1 )
			{
				m_clsConversionBoard.OnCoinIsZero();
			}
		}


		// The change is scaled by m_nBasePower and has no lower bound, so the balance can go below
		// zero.
		PlayerData.g_tagPlayerData.m_nMyCoins += ( nAddScore * m_nBasePower );

		if( GetCurScence() == ScenceName.Game1 )
		{
			m_clsGameUI.SetPlayerCoins( PlayerData.g_tagPlayerData.m_nMyCoins );
		}

		return PlayerData.g_tagPlayerData.m_nMyCoins;
	}

	public static void AddExperience( int nExp )
	{
		if( GetCurScence() == ScenceName.Game1 )
		{
			// When PlayerData.AddExperience returns true, the achievement counter is set to the
			// current level rather than incremented, and the upgrade flag is raised for Update.
			if( PlayerData.AddExperience( nExp ) )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.PlayerLevelTo30].nCurCount
				 = PlayerData.g_tagPlayerData.nCurLevel;

				g_bIsUpgrad = true;
			}
			
			// The UI is refreshed on every call in Game1, with or without a level change.
			m_clsGameUI.SetLevelPercent( PlayerData.g_tagPlayerData.fLevePercent );
			m_clsGameUI.SetPlayerLevel( PlayerData.g_tagPlayerData.nCurLevel );
		}
	}

	/// <summary>
	/// Overwrites the stored pool with the argument. AddPoolPoint passes the already-updated pool,
	/// so there it only triggers the panel refresh.
	/// </summary>
	public static void SetVirtualPoolPoint( int nVirtualPoolPoint )
	{
		// Update last pool value
		PlayerData.g_tagPlayerData.m_nPoolCoins = nVirtualPoolPoint;
	
		// m_clsJackpotScorePanel is assigned only in Game1's Start, so in other scenes only the
		// stored value changes.
		if( m_clsJackpotScorePanel )
		{
			// Below m_nBasePoolScore, both panels show the base value through SetScoreText.
			// Otherwise they get the real pool through SetToScoreText.
			if( PlayerData.g_tagPlayerData.m_nPoolCoins < m_nBasePoolScore )
			{
				m_clsJackpotScorePanel.SetScoreText( m_nBasePoolScore );
				m_clsJackpotScorePanel3D.SetScoreText( m_nBasePoolScore );
			}
			else
			{
				// background
				m_clsJackpotScorePanel.SetToScoreText( PlayerData.g_tagPlayerData.m_nPoolCoins );
				// 3D
				m_clsJackpotScorePanel3D.SetToScoreText( PlayerData.g_tagPlayerData.m_nPoolCoins );
			}
		}
		
	}
}
