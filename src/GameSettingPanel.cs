/*
 * Settings panel, built on BaseMenu, for background-music and sound-effect volume. Awake finds the
 * sliders, switchers and audio objects and wires the click handlers. OnShow passes the sprites to
 * Lgg once, and Show syncs the controls from global state on open and writes the volumes to the
 * settings file on close. Each channel's switcher and slider share state through TxtSetingFile: a
 * closed flag plus the volume remembered at close. While a channel is muted, slider moves only
 * update that remembered level, and the slider handlers flip the switcher when the value reaches
 * zero or leaves it.
 */
using UnityEngine;

public class GameSettingPanel : BaseMenu
{
    private AudioSource m_AudioClipSpare;
    private UISwitcher m_BlackSoundSwitcher;
    private UISwitcher m_AudioSoundSwitcher;
    private UIPanel m_clsPanel;
    private UISlider m_clsMusicUISlider;
    private UISlider m_clsSoundUISlider;
    private AudioEffectManager m_clsAudioEffectManager;
    private bool isInitLgg = false;

    /// <summary>
    /// Runs before any Show call, so the lookups and handlers exist by then. Sliders start from the
    /// GlobalClass volumes; Show later replaces them with the remembered values for any muted
    /// channel.
    /// </summary>
    void Awake()
    {
        m_strBasePath = "UI Root (2D)/UIRoot/UIPanel/SettingPanel/TableListPanel/S_SettingPanel/";
        if (!this.m_AudioClipSpare)
        {
            m_AudioClipSpare = GameObject.Find("UI Root (2D)/Camera/MenuBlackSound").GetComponent<AudioSource>();
        }

        m_clsPanel = this.GetComponent<UIPanel>();
        m_clsMusicUISlider = GameObject.Find("S_SettingPanel/BlackSoundSlider").GetComponent<UISlider>();
        m_clsSoundUISlider = GameObject.Find("S_SettingPanel/AudioSlider").GetComponent<UISlider>();

        m_clsSoundUISlider.sliderValue = GlobalClass.m_fSoundVolume;
        m_clsMusicUISlider.sliderValue = GlobalClass.m_fBlackAudioVolume;

        m_BlackSoundSwitcher = GameObject.Find("S_SettingPanel/BlackSoundSwitcher").GetComponent<UISwitcher>();
        UIEventListener.Get(m_BlackSoundSwitcher.gameObject).onClick = OnBlackSoundSwitcherDown;

        m_BlackSoundSwitcher.IsCheck();

        m_AudioSoundSwitcher = GameObject.Find("S_SettingPanel/AudioSoundSwitcher").GetComponent<UISwitcher>();
        UIEventListener.Get(m_AudioSoundSwitcher.gameObject).onClick = OnAudioSoundSwitcherDown;

        m_clsAudioEffectManager = GameObject.Find("UI Root (2D)/UIRoot/UIPanel").GetComponent<AudioEffectManager>();

        GameObject mButton = GameObject.Find(m_strBasePath + "ShareButton");
        UIEventListener.Get(mButton).onClick = OnShareButtonDown;

        mButton = GameObject.Find(m_strBasePath + "DownLoadButton");
        UIEventListener.Get(mButton).onClick = OnDownLoadButtonDown;
    }

    /// <summary>
    /// Passes the switcher, button and label sprites, plus three image buttons, to Lgg. OnShow
    /// calls it only on the panel's first show.
    /// </summary>
    private void InitControl()
    {
        //背景音效选择框
        Lgg.setSprite(GameObject.Find(m_strBasePath + "AudioSoundSwitcher/Background").GetComponent<UISprite>());
        Lgg.setSprite(GameObject.Find(m_strBasePath + "AudioSoundSwitcher/Check").GetComponent<UISprite>());
        Lgg.setSprite(GameObject.Find(m_strBasePath + "AudioSoundSwitcher/TablBackground").GetComponent<UISprite>());

        Lgg.setSprite(GameObject.Find(m_strBasePath + "BlackSoundSwitcher/Background").GetComponent<UISprite>());
        Lgg.setSprite(GameObject.Find(m_strBasePath + "BlackSoundSwitcher/Check").GetComponent<UISprite>());
        Lgg.setSprite(GameObject.Find(m_strBasePath + "BlackSoundSwitcher/TablBackground").GetComponent<UISprite>());

        //按钮
        Lgg.setSprite(GameObject.Find(m_strBasePath + "DownLoadButton/Background").GetComponent<UISprite>());
        Lgg.setSprite(GameObject.Find(m_strBasePath + "ShareButton/Background").GetComponent<UISprite>());

        Lgg.setSprite(GameObject.Find(m_strBasePath + "Sprite1").GetComponent<UISprite>());          //背景音乐
        Lgg.setSprite(GameObject.Find(m_strBasePath + "Sprite2").GetComponent<UISprite>());          //音效
        Lgg.setSprite(GameObject.Find(m_strBasePath + "Sprite3").GetComponent<UISprite>());          //跳水信号

        Lgg.setImageButton(GameObject.Find(m_strBasePath + "AudioSoundSwitcher").GetComponent<UIImageButton>());
        Lgg.setImageButton(GameObject.Find(m_strBasePath + "ShareButton").GetComponent<UIImageButton>());
        Lgg.setImageButton(GameObject.Find(m_strBasePath + "DownLoadButton").GetComponent<UIImageButton>());
    }

    void Start()
    {
    }

    void Update()
    {

    }

    protected override void OnShow()
    {
        base.OnShow();
        // isInitLgg limits InitControl to the first show; later shows keep what it set.
        if (!isInitLgg)
        {
            InitControl();
            isInitLgg = true;
        }
    }


    void OnBlackSoundSwitcherDown(GameObject button)
    {
        // The switcher is toggled first, so the state passed on is the new one.
        m_BlackSoundSwitcher.Check(!m_BlackSoundSwitcher.IsCheck());
        SetBlackSoundSwitcherState(m_BlackSoundSwitcher.IsCheck());
    }

    /// <summary>
    /// When on, it reapplies the slider level to m_AudioClipSpare and clears the closed flag. When
    /// off, it stores the current GlobalClass music volume as the remembered level before the
    /// source is set to 0.
    /// </summary>
    void SetBlackSoundSwitcherState(bool IsCheck)
    {
        if (IsCheck)
        {
            GlobalClass.UpdateBlackAudioVolume(m_AudioClipSpare, m_clsMusicUISlider.sliderValue);
            TxtSetingFile.g_bCloseBlackAudioVolume = false;
        }
        else
        {

            TxtSetingFile.g_fOldBlackAudioVolume = GlobalClass.m_fBlackAudioVolume;
            TxtSetingFile.g_bCloseBlackAudioVolume = true;

            GlobalClass.UpdateBlackAudioVolume(m_AudioClipSpare, 0.0f);

        }
    }

    /// <summary>
    /// Effect volume is a single global value, so after the switcher updates
    /// GlobalClass.m_fSoundVolume the new value is pushed to all effects through
    /// AudioEffectManager.
    /// </summary>
    void OnAudioSoundSwitcherDown(GameObject button)
    {
        m_AudioSoundSwitcher.Check(!m_AudioSoundSwitcher.IsCheck());
        SetAudioSoundSwitcherState(m_AudioSoundSwitcher.IsCheck());

        m_clsAudioEffectManager.UpdateAllSoundVolume(GlobalClass.m_fSoundVolume);
    }

    /// <summary>
    /// Unlike the music switch, this only changes GlobalClass.m_fSoundVolume, and callers push it
    /// to sounds afterwards. When off, it saves the current volume into g_fOldSoundEffectVolume
    /// before zeroing it, so the saved value is the level before muting.
    /// </summary>
    void SetAudioSoundSwitcherState(bool IsCheck)
    {
        if (IsCheck)
        {
            TxtSetingFile.g_bCloseSoundEffectVolume = false;
            GlobalClass.m_fSoundVolume =m_clsSoundUISlider.sliderValue;
        }
        else
        {
            TxtSetingFile.g_bCloseSoundEffectVolume = true;
            TxtSetingFile.g_fOldSoundEffectVolume = GlobalClass.m_fSoundVolume;
            GlobalClass.m_fSoundVolume = 0.0f;
        }
        Debug.Log("GameSettingPanel::OnAudioSoundSwitcherDown():GlobalClass.m_fSoundVolume:" + GlobalClass.m_fSoundVolume);
    }

    /// <summary>
    /// While music is muted, moving the slider changes only the remembered level, not what plays.
    /// The switcher then follows the slider: below 0.000001 it is turned off, and a positive value
    /// while it is off turns it back on and applies the slider's value. Example: muted, drag to
    /// 0.4, the remembered level becomes 0.4, the switch turns on, music is set from the slider and
    /// the closed flag is cleared.
    /// </summary>
    void OnMusicSliderChange(float mStepValue)
    {
        if (TxtSetingFile.g_bCloseBlackAudioVolume)
        {
            TxtSetingFile.g_fOldBlackAudioVolume = mStepValue;
        }
        else
        {
            GlobalClass.UpdateBlackAudioVolume(m_AudioClipSpare, mStepValue);
        }

        if (mStepValue < 0.000001f)
        {
            m_BlackSoundSwitcher.Check(false);
            SetBlackSoundSwitcherState(m_BlackSoundSwitcher.IsCheck());
        }
        else
        {
            if (!m_BlackSoundSwitcher.IsCheck())
            {
                m_BlackSoundSwitcher.Check(true);
                SetBlackSoundSwitcherState(m_BlackSoundSwitcher.IsCheck());
            }
        }
    }

    /// <summary>
    /// Mirrors OnMusicSliderChange for effects, with each change to the live volume pushed through
    /// UpdateAllSoundVolume.
    /// </summary>
    void OnAudioSoundSliderChange(float mStepValue)
    {
        if (TxtSetingFile.g_bCloseSoundEffectVolume)
        {
            TxtSetingFile.g_fOldSoundEffectVolume = mStepValue;
        }
        else
        {
            GlobalClass.m_fSoundVolume = mStepValue;

            m_clsAudioEffectManager.UpdateAllSoundVolume(GlobalClass.m_fSoundVolume);
        }
        // Anything below 0.000001 counts as zero, so a slider at its minimum mutes effects through
        // the switcher.
        if (mStepValue < 0.000001f)
        {
            m_AudioSoundSwitcher.Check(false);
            SetAudioSoundSwitcherState(m_AudioSoundSwitcher.IsCheck());
        }
        else
        {
            if (!m_AudioSoundSwitcher.IsCheck())
            {
                m_AudioSoundSwitcher.Check(true);
                SetAudioSoundSwitcherState(m_AudioSoundSwitcher.IsCheck());
                // Re-enabling copies the slider value into m_fSoundVolume, so the new volume has
                // to be pushed again here.
                m_clsAudioEffectManager.UpdateAllSoundVolume(GlobalClass.m_fSoundVolume);
            }
        }
    }

    /// <summary>
    /// On open, the panel is activated, a muted channel's slider shows its remembered level instead
    /// of 0, and each switcher is checked exactly when its channel is not closed. On close, the
    /// volumes are saved first and the panel is deactivated afterwards.
    /// </summary>
    public override void Show(bool bShow)
    {
        base.Show(bShow);

        if (bShow)
        {
            NGUITools.SetActive(this.gameObject, bShow);

            if (TxtSetingFile.g_bCloseBlackAudioVolume)
            {
                m_clsMusicUISlider.sliderValue = TxtSetingFile.g_fOldBlackAudioVolume;
            }
            else
            {
                m_clsMusicUISlider.sliderValue = GlobalClass.m_fBlackAudioVolume;
            }
            m_BlackSoundSwitcher.Check(!TxtSetingFile.g_bCloseBlackAudioVolume);

            if (TxtSetingFile.g_bCloseSoundEffectVolume)
            {
                m_clsSoundUISlider.sliderValue = TxtSetingFile.g_fOldSoundEffectVolume;
            }
            else
            {
                m_clsSoundUISlider.sliderValue = GlobalClass.m_fSoundVolume;
            }

            m_AudioSoundSwitcher.Check(!TxtSetingFile.g_bCloseSoundEffectVolume);
            Debug.Log("GlobalClass.m_fBlackAudioVolume= " + GlobalClass.m_fBlackAudioVolume +
                      "GlobalClass.m_fSoundVolume= " + GlobalClass.m_fSoundVolume);
        }
        else
        {
            // Volumes are stored as whole percentages by truncation; for example, 0.756 becomes
            // 75. While effects are muted, m_fSoundVolume is 0, so 0 is what gets saved for them.
            GlobalClass.GetSettingFile().SaveMusicAndSoundValue((int)(GlobalClass.m_fBlackAudioVolume * 100),
                                                                 (int)(GlobalClass.m_fSoundVolume * 100));
            GlobalClass.GetSettingFile().WriteFile();

            NGUITools.SetActive(this.gameObject, bShow);
        }

    }

    private void OnShareButtonDown(GameObject Button)
    {
        // Both buttons use the ShareTalent component on this same GameObject; the 0 is passed to
        // ShowShareMenu unchanged.
        gameObject.GetComponent<ShareTalent>().ShowShareMenu(0);
    }

    private void OnDownLoadButtonDown(GameObject Button)
    {
        gameObject.GetComponent<ShareTalent>().OpenURL();
    }
}
