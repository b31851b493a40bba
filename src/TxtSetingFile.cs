/*
 * Keeps the audio volumes, the server address and port, and a few toggles in a nine-slot text
 * list. DataToString fills slots 0 to 8 from GlobalClass, the settings struct and this class's
 * statics, and StringToData parses them back into GlobalClass, TCPClient and the statics. After
 * loading, a port of 0 makes it fall back to the defaults set in InitData. Any other port is
 * copied into the struct so the next save writes it.
 */
using UnityEngine;

public class TxtSetingFile : BaseDataFile
{
    /// <summary>
    /// Volumes here are whole percents, while GlobalClass holds them as fractions, so 100 becomes
    /// 1.0f when applied.
    /// </summary>
    public struct SettingData
    {
        public int   nBlackAudioVolumePercent;		//---音樂播音量
        public int   nSoundEffectVolumePercent;		//---音效音量
        public string g_strIP;
        public int g_nPort;
    }

    protected SettingData   m_tagSettingData;
    protected SettingData   m_tagOldSettingData;
    /// <summary>
    /// Static, so all instances and other classes share one copy; these values are saved in slots 4
    /// to 8.
    /// </summary>
    static public float
            g_fOldBlackAudioVolume;
    static public float
        g_fOldSoundEffectVolume;
    static public bool
        g_bCloseBlackAudioVolume;
    static public bool
        g_bCloseSoundEffectVolume;

    static public bool
        g_bShowUserGuide;
    public TxtSetingFile()
    {
    }
    //---初始化
    protected override void InitData()
    {
        m_strDefualtFileName = "Setting.txt";			//---檔案名稱
        // Matches the nine slots, 0 to 8, that both mapping methods use.
        SETTING_DATA_MAX_VARIABLE = 9;					//---設定資料變數數量
        //-------------------------
        m_tagSettingData.nBlackAudioVolumePercent = 100;	//---背景音樂音量
        m_tagSettingData.nSoundEffectVolumePercent = 100;	//---音效音量
        // Fallback address and port; within this class they replace loaded values only when the
        // loaded port is 0.
        m_tagSettingData.g_strIP = "203.0.113.10";
        m_tagSettingData.g_nPort = 3344;
        g_bShowUserGuide = true;
    }

    //---轉換為列表資料
    protected override bool DataToString()
    {
        if (m_lstFileData.Count > 0)
        {
            //---存放設定資料的列表
            m_lstFileData[0] = GlobalClass.m_fBlackAudioVolume.ToString();		//---存放背景音量數值
            m_lstFileData[1] = GlobalClass.m_fSoundVolume.ToString();			//---存放音效音量數值
            m_lstFileData[2] = m_tagSettingData.g_strIP;			//---存放IP數值
            m_lstFileData[3] = m_tagSettingData.g_nPort.ToString();			//---存放port數值
            m_lstFileData[4] = g_fOldBlackAudioVolume;				//---存放(關閉)背景音量數值
            m_lstFileData[5] = g_fOldSoundEffectVolume;				//---存放(關閉)音效音量數值
            m_lstFileData[6] = g_bCloseBlackAudioVolume;			//---(關閉)存放背景音量數值
            m_lstFileData[7] = g_bCloseSoundEffectVolume;			//---(關閉)存放音效音量數值
            m_lstFileData[8] = g_bShowUserGuide;
            return true;
        }
        else
            return false;
    }

    //---字串資料類型轉換
    protected override void StringToData()
    {
        // Only emptiness is checked. Slots 0 to 8 are indexed directly, and each Parse throws on
        // text it cannot read, leaving earlier assignments in place.
        if (m_lstFileData.Count > 0)
        {
            GlobalClass.m_fBlackAudioVolume = float.Parse(m_lstFileData[0].ToString());
            GlobalClass.m_fSoundVolume = float.Parse(m_lstFileData[1].ToString());
            TCPClient.g_strIP = m_lstFileData[2].ToString();
            TCPClient.g_nPort = int.Parse(m_lstFileData[3].ToString());
            g_fOldBlackAudioVolume = float.Parse(m_lstFileData[4].ToString());
            g_fOldSoundEffectVolume = float.Parse(m_lstFileData[5].ToString());
            g_bCloseBlackAudioVolume = bool.Parse(m_lstFileData[6].ToString());
            g_bCloseSoundEffectVolume = bool.Parse(m_lstFileData[7].ToString());
            g_bShowUserGuide = bool.Parse(m_lstFileData[8].ToString());
            // Appends "[R]ip:port" and a newline to TCPClient.Message before the port check, so a
            // port of 0 is logged as it was read.
            TCPClient.Message = TCPClient.Message + "[R]" + TCPClient.g_strIP + ":"
                + TCPClient.g_nPort + "\n";
            // A port of 0 counts as unset: the address, port and both volumes take the struct
            // values (100 percent gives 1.0f), while slots 4 to 8 keep what was parsed.
            if (TCPClient.g_nPort == 0)
            {
                TCPClient.g_strIP = m_tagSettingData.g_strIP;
                TCPClient.g_nPort = m_tagSettingData.g_nPort;
                GlobalClass.m_fBlackAudioVolume = m_tagSettingData.nBlackAudioVolumePercent / 100.0f;
                GlobalClass.m_fSoundVolume = m_tagSettingData.nSoundEffectVolumePercent / 100.0f;
            }
            else
            {
                // The loaded address goes into the struct, which DataToString writes to slots 2
                // and 3.
                m_tagSettingData.g_strIP = TCPClient.g_strIP;
                m_tagSettingData.g_nPort = TCPClient.g_nPort;
            }
        }
    }

    /// <summary>
    /// Whole-percent volumes; within this class they are read back only in the port-0 branch of
    /// StringToData, divided by 100.
    /// </summary>
    public void SaveMusicAndSoundValue(int nMusic, int nSound)
    {
        m_tagSettingData.nBlackAudioVolumePercent = nMusic;
        m_tagSettingData.nSoundEffectVolumePercent = nSound;
    }
}
