/*
 * Maps a build index to a builder that creates each scene's objects by path, attaches the scripts
 * and widgets they need, sets their inspector fields and reports the result on the host's output.
 * Shared helpers do the common wiring: Global sets the GlobalClass flags, Network connects
 * TCPClient, its listener and the connection board, and Tab, Slider and Switcher assemble menu
 * widgets. Kit creates a path on first use and returns the same object afterwards. So repeated
 * calls on one path add components to one object, and a helper that reads a child another helper
 * makes must run after it.
 */
using System.IO;
using UnityEngine;
using static Kit;

/// <summary>
/// The scenes, built from what their scripts look up (GameObject.Find paths, children, components)
/// with the inspector values the jobs need. Numbers are GlobalClass.ScenceName (build indices).
/// </summary>
public static partial class Scenes
{
    const string Panel = "UI Root (2D)/UIRoot/UIPanel";

    /// <summary>
    /// An unknown index prints a note and returns false without making any objects; a known one
    /// prints "scene N" only after its builder finishes.
    /// </summary>
    public static bool Build(int index, TextWriter output)
    {
        switch (index)
        {
            case 0: MainMenu(); break;
            case 1: Game1(); break;
            case 2: ChallengesGame(); break;
            case 3: UserGuide(); break;
            case 4: Loading(); break;
            default:
                output.WriteLine("scene " + index + " was asked for; the host has no such scene yet");
                return false;
        }
        output.WriteLine("scene " + index);
        return true;
    }

    static GlobalClass Global(bool gameScene, GlobalClass.ScenceName scene)
    {
        // Each call adds another GlobalClass component to the one GlobalClass object, with the
        // game-scene flag and scene enum given by the caller.
        var global = Add<GlobalClass>("GlobalClass");
        global.m_bIsGameScene = gameScene;
        global.m_nCurScenceName = scene;
        return global;
    }

    /// <summary>First at start: the logo fades in and out, then the main menu is loaded.</summary>
    public static void Splash()
    {
        Global(false, GlobalClass.ScenceName.Game1);
        Add<UITexture>(Panel + "/Logo");
        // The UITexture is added to the logo object first; Loading, on the same object, gets a
        // placeholder texture named "logo" as its English image.
        Add<Loading>(Panel + "/Logo").MainTexture_EN = new Texture { name = "logo" };
    }

    static void Loading()
    {
        Add<UISlider>(Panel + "/LoadScencePB").sliderValue = 0;
        Add<LoadingProcessMgr>(Panel);
    }

    static void MainMenu()
    {
        Language();
        Add<TalkingData>("TalkingData");
        Add<AudioEffectManager>(Panel);
        // The menu music source sits under the camera, outside the panel, and reaches MainMenu
        // through m_AudioClip.
        var music = Add<AudioSource>("UI Root (2D)/Camera/MenuBlackSound");
        var menu = Add<MainMenu>(Panel + "/MainMenu_Panle");
        menu.m_AudioClip = music;
        Button(Panel + "/MainMenu_Panle/StarGame_Button", "UI_Start");
        Button(Panel + "/MainMenu_Panle/Setting_Button", "UI_Setting");
        Button(Panel + "/MainMenu_Panle/Help_Button", "UI_Help");
        Sprite(Panel + "/MainMenu_Panle/Sprite (logofei)", "UI_Logo");
        MessageBoard();
        SettingPanel();
        HelpPanel();
        // With no listener path given, MainMenuNetListeners goes on the TCPClient object itself.
        Network<MainMenuNetListeners>();
    }

    static void Language()
    {
        Add<Lgg>("Lgg").languageType = Text("LanguageSetting.txt");
    }

    /// <summary>Where messages float up: ShowMessageText copies its label template there.</summary>
    static void MessageBoard()
    {
        // ShowMessageText is handed the template's transform; the label and TextUpEffect must be
        // on the template for its copies to carry them.
        var template = Prefab("MsgText");
        template.AddComponent<UILabel>();
        template.AddComponent<TextUpEffect>();
        Add<ShowMessageText>(Panel + "/BoardMsgPos").ObjMsgText = template.transform;
    }

    /// <summary>TCPClient with the scene's listener (on its own object unless one is named), and the connection board it shows.</summary>
    static void Network<TListener>(string listener = "TCPClient") where TListener : NetReciverBase
    {
        var client = Add<TCPClient>("TCPClient");
        client.m_clsNetReciver = Add<TListener>(listener);
        const string board = Panel + "/Net_Conect_Board";
        Add<NetConectBoard>(board).m_clsNetStateInfo = Label(board + "/NetStateInfo");
        Add<BaseMenu>(board + "/DialogPanle");
        Button(board + "/DialogPanle/Close_Button", "UI_Close");
        Button(board + "/DialogPanle/ReConnect_Button", "UI_Reconnect");
        Sprite(board + "/ConnectAnimSprite", "UI_Connecting");
    }

    /// <summary>The settings panel with its settings and account tabs (main menu and Game1).</summary>
    static void SettingPanel()
    {
        const string root = Panel + "/SettingPanel";
        const string tabs = root + "/TableListPanel";
        const string settings = tabs + "/S_SettingPanel";
        const string account = tabs + "/S_UserInfoPanel";
        Add<BaseSettingPanle>(root);
        Button(root + "/CloseButton", "UI_Close");
        Button(root + "/Close_Dark_Button", "UI_Dark");
        Add<TableMananger>(tabs);

        var settingPanel = Add<GameSettingPanel>(settings);
        Add<UIPanel>(settings);
        Add<ShareTalent>(settings);
        Tab(tabs + "/SettingTab", settingPanel);
        var accountPanel = Add<UserInfoData>(account);
        Tab(tabs + "/UserInfoTab", accountPanel);

        // Each slider reports changes to the settings object by the named method.
        Slider(settings + "/BlackSoundSlider", settings, "OnMusicSliderChange");
        Slider(settings + "/AudioSlider", settings, "OnAudioSoundSliderChange");
        Switcher(settings + "/BlackSoundSwitcher");
        Switcher(settings + "/AudioSoundSwitcher");
        Button(settings + "/ShareButton", "UI_Share");
        Button(settings + "/DownLoadButton", "UI_DownLoad");
        Sprite(settings + "/Sprite1", "UI_Music");
        Sprite(settings + "/Sprite2", "UI_Sound");
        Sprite(settings + "/Sprite3", "UI_Signal");

        Button(account + "/m_saveBtn", "UI_Save");
        Add<UIInput>(account + "/Input");
        foreach (var name in new[] { "m_accountNumber", "m_currentLevel", "m_goldCoin", "accountNumber", "nickName", "level", "goldCoin" })
        {
            Label(account + "/" + name);
        }
    }

    static void Tab(string path, BaseMenu childMenu)
    {
        // UIMyTable goes on the path before Button builds there. m_background can only be fetched
        // after Button has created the Background child and its sprite.
        var tab = Obj(path).AddComponent<UIMyTable>();
        Button(path, "UI_Tab");
        tab.m_background = Obj(path + "/Background").GetComponent<UISprite>();
        tab.m_lstCheck = Sprite(path + "/Check", "UI_Tab_Check");
        tab.m_clsChildMenu = childMenu;
    }

    static void Slider(string path, string receiver, string function)
    {
        var slider = Add<UISlider>(path);
        // RECEIVER is a path, so the receiver object is made if it does not exist yet.
        slider.eventReceiver = Obj(receiver);
        slider.functionName = function;
    }

    static void Switcher(string path)
    {
        // Same order as Tab: Button must create Background before its UISprite is fetched; Check
        // and TablBackground are extra sprites beside it.
        var switcher = Obj(path).AddComponent<UISwitcher>();
        Button(path, "UI_Switch");
        switcher.m_lstBlackGround = Obj(path + "/Background").GetComponent<UISprite>();
        switcher.m_lstCheck = Sprite(path + "/Check", "UI_Switch_On");
        Sprite(path + "/TablBackground", "UI_Switch_Back");
    }

    /// <summary>The help pager: parked off the screen until its first Show moves it in.</summary>
    static void HelpPanel()
    {
        const string root = Panel + "/HelpPanel";
        Add<UISpriteSkin>(root);
        Button(root + "/nextBtn", "UI_Next");
        Button(root + "/preBtn", "UI_Previous");
        Button(root + "/CloseButton", "UI_Close");
        var atlas = Add<UIAtlas>(root + "/skin");
        foreach (var page in new[] { "Changjianwenti_PIC_1", "Changjianwenti_PIC_2", "Changjianwenti_PIC_3", "Changjianwenti_PIC_4", "Daoju_PIC_1", "Daoju_PIC_2", "Guaiwu_PIC_1" })
        {
            atlas.spriteList.Add(new UIAtlas.Sprite { name = "UI_Shezhi_" + page });
        }
        // The skin sprite starts with an empty name, which the host's show command leaves out, and
        // uses the atlas filled above with the seven UI_Shezhi_ pages.
        Sprite(root + "/skin", "").atlas = atlas;
        for (int i = 1; i <= 4; i++)
        {
            Sprite(root + "/pointPanel/point" + i, "UI_Point");
            Sprite(root + "/backGround/dianGround" + i, "UI_Point_Back");
        }
        Add<TableMananger>(root + "/TableListPanel");
        for (int i = 1; i <= 3; i++)
        {
            // The three help tabs are given no child menu.
            Tab(root + "/TableListPanel/table" + i, null);
        }
        Park(root);
    }
}
