/*
 * Drives the main menu scene. Awake wires the start, settings and help buttons by their scene
 * paths. Start applies the language sprites once, hides the settings panel and sets the background
 * audio volume. The button handlers either load the user guide or first game scene, or open the
 * settings and help panels. Update runs a small network state machine on TCPClient's state: it
 * sends a login once registration succeeds and loads the next scene once logged in, and each step
 * advances m_eStartGameModle so its action fires only once.
 */
using UnityEngine;
public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Steps of the network start-up handled in Update. UnKnow and Client make Update do nothing,
    /// and NetWork_PlayGame is the final step with no case of its own.
    /// </summary>
    public enum StartGameModle_T
    {
        UnKnow,
        Client,
        NetWork_Regist,
        NetWork_Login,

        NetWork_PlayGame
    }
    public AudioSource m_AudioClip;

    private BaseSettingPanle m_clsSettingPanle;
    private UISpriteSkin m_uiSpriteSkin;
    /// <summary>
    /// Guards InitControl so the language sprites are applied only on the first Start.
    /// </summary>
    private bool isInitLgg = false;
    private StartGameModle_T m_eStartGameModle = StartGameModle_T.UnKnow;
    // Use this for initialization
    #region DELEGATE_FUNCTION
    void Awake()
    {
        GameObject StarGame_Button = GameObject.Find("MainMenu_Panle/StarGame_Button");
        UIEventListener.Get(StarGame_Button).onClick = OnStarGame;

        GameObject Setting_Button = GameObject.Find("MainMenu_Panle/Setting_Button");
        UIEventListener.Get(Setting_Button).onClick = OnSetting;

        GameObject Help_Button = GameObject.Find("MainMenu_Panle/Help_Button");
        UIEventListener.Get(Help_Button).onClick = ShowHelp;

        m_uiSpriteSkin = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/HelpPanel").GetComponent<UISpriteSkin>();

        // -1 is Unity's never-sleep value, which keeps the screen on while the menu is shown.
        Screen.sleepTimeout = -1;

        GlobalClass.Vibrate();
    }

    void InitControl()
    {
        Lgg.setSprite(GameObject.Find("MainMenu_Panle/StarGame_Button/Background").GetComponent<UISprite>());
        Lgg.setSprite(GameObject.Find("MainMenu_Panle/Setting_Button/Background").GetComponent<UISprite>());
        Lgg.setSprite(GameObject.Find("MainMenu_Panle/Help_Button/Background").GetComponent<UISprite>());
        Lgg.setSprite(GameObject.Find("MainMenu_Panle/Sprite (logofei)").GetComponent<UISprite>());
        Lgg.setImageButton(GameObject.Find("MainMenu_Panle/StarGame_Button").GetComponent<UIImageButton>());
        Lgg.setImageButton(GameObject.Find("MainMenu_Panle/Setting_Button").GetComponent<UIImageButton>());
        Lgg.setImageButton(GameObject.Find("MainMenu_Panle/Help_Button").GetComponent<UIImageButton>());
    }
    void Start()
    {
        if (!isInitLgg)
        {
            InitControl();
            isInitLgg = true;
        }
        // GameObject.Find only returns active objects, so the settings panel must be active when
        // the scene starts; it is hidden right after being found.
        m_clsSettingPanle = GameObject.Find("UIPanel/SettingPanel").GetComponent<BaseSettingPanle>();
        m_clsSettingPanle.Show(false);

        if (m_AudioClip)
        {
            GlobalClass.UpdateBlackAudioVolume(m_AudioClip);
        }
    }
    // Update is called once per frame
    void Update()
    {
        switch (m_eStartGameModle)
        {
            case StartGameModle_T.UnKnow:
                break;
            case StartGameModle_T.NetWork_Regist:
                if (TCPClient.GetNetState() == TCPClient.NET_STATE.GameRegisteSucced)
                {
                    // The machine name becomes the account name before the login request goes out
                    // with the stored password.
                    PlayerData.m_tagLoginUserData.m_strUserName = PlayerData.m_tagLoginUserData.m_strMachineName;
                    TCPClient.SEND_GAME_LOGIN(PlayerData.m_tagLoginUserData.m_strUserName,
                            PlayerData.m_tagLoginUserData.m_strPassWord);
                    // Advancing the step stops the login from being sent again on later frames
                    // while the state stays GameRegisteSucced.
                    m_eStartGameModle = StartGameModle_T.NetWork_Login;
                }
                break;

            case StartGameModle_T.NetWork_Login:
                if (TCPClient.GetNetState() == TCPClient.NET_STATE.GameLogined)
                {
                    PlayerData.m_tagLoginUserData.m_strUserName = PlayerData.m_tagLoginUserData.m_strMachineName;
                    GlobalClass.NextScence();
                    Debug.Log("NetWork_Login:" + Time.time);
                    m_eStartGameModle = StartGameModle_T.NetWork_PlayGame;
                }
                break;
        }
    }

    void OnStarGame(GameObject button)
    {
        TalkingData.SetAccount();
        // Loads the user guide instead of the first game scene while this setting flag is set.
        if (TxtSetingFile.g_bShowUserGuide)
        {
            GlobalClass.NextScence(GlobalClass.ScenceName.UserGuide);
        }
		else
        {
            GlobalClass.NextScence(GlobalClass.ScenceName.Game1);
        }
    }

    void OnSetting(GameObject button)
    {
        // Selects the settings tab before flipping visibility, so opening the panel lands on that
        // tab.
        m_clsSettingPanle.SetActiveChildTable(BaseSettingPanle.TableType.Setting);
        m_clsSettingPanle.Show(!m_clsSettingPanle.IsShow());
    }

    void ShowHelp(GameObject button)
    {
        m_uiSpriteSkin.Show(true);
    }
    #endregion
}
