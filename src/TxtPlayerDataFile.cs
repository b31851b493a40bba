/*
 * Saves the player's experience, level, login details and coin counts as 13 values through
 * BaseDataFile. InitData fills PlayerData with starting values before any read, so those values
 * last only when the file is new or empty. Otherwise StringToData overwrites them from slots 0–12,
 * in the same order that DataToString writes them.
 */
using UnityEngine;

/// <summary>
/// 玩家数据
/// </summary>
public class TxtPlayerDataFile : BaseDataFile
{
	private const string defultMachineName = "iphone123";

	protected override void InitData()
	{
		m_strDefualtFileName = "PlayerData.txt";
		SETTING_DATA_MAX_VARIABLE = 13;
		PlayerData.Init();
		PlayerData.m_tagLoginUserData.m_strMachineName = defultMachineName;
		PlayerData.m_tagLoginUserData.m_strUserName = "UserName";
		PlayerData.m_tagLoginUserData.m_strNickName = "NickName";
		PlayerData.m_tagLoginUserData.m_strPassWord = "PassWord";
		PlayerData.m_tagLoginUserData.m_nUserId = -1;
		PlayerData.m_tagLoginUserData.m_nTotalSignInCount = 0;
		// A new player starts with 100 coins and 500 in the pool; these are the values saved by
		// the first WriteFile after a fresh file is created.
		PlayerData.g_tagPlayerData.m_nMyCoins				= 100;
		PlayerData.g_tagPlayerData.m_nPoolCoins			= 500;
	}
	
	protected override bool DataToString()
	{
		if (m_lstFileData.Count > 0)
		{
			m_lstFileData[0] = PlayerData.g_tagPlayerData.nCurExperience.ToString();
			m_lstFileData[1] = PlayerData.g_tagPlayerData.nCurLevel.ToString();
			m_lstFileData[2] = PlayerData.g_tagPlayerData.nNexLevelExperience.ToString();
			m_lstFileData[3] = PlayerData.g_tagPlayerData.nCurLevelBaseExperience.ToString();
			m_lstFileData[4] = PlayerData.g_tagPlayerData.fLevePercent.ToString();
			m_lstFileData[5] = PlayerData.m_tagLoginUserData.m_strMachineName;
			m_lstFileData[6] = PlayerData.m_tagLoginUserData.m_strUserName;
			m_lstFileData[7] = PlayerData.m_tagLoginUserData.m_strNickName;
			m_lstFileData[8] = PlayerData.m_tagLoginUserData.m_strPassWord;
			// Slots 9–12 hold boxed ints rather than strings. The text writer prints them through
			// ToString, and StringToData calls ToString before parsing, so either form reads back.
			m_lstFileData[9] = PlayerData.m_tagLoginUserData.m_nUserId;
			m_lstFileData[10] = PlayerData.m_tagLoginUserData.m_nTotalSignInCount;
			m_lstFileData[11] = PlayerData.g_tagPlayerData.m_nMyCoins;
			m_lstFileData[12] = PlayerData.g_tagPlayerData.m_nPoolCoins;
			return true;
		}
		return false;
	}
	
	protected override void StringToData()
	{
		if (m_lstFileData.Count > 0)
		{
			PlayerData.g_tagPlayerData.nCurExperience = int.Parse(m_lstFileData[0].ToString());
			PlayerData.g_tagPlayerData.nCurLevel = int.Parse(m_lstFileData[1].ToString());
			PlayerData.g_tagPlayerData.nNexLevelExperience = int.Parse(m_lstFileData[2].ToString());
			PlayerData.g_tagPlayerData.nCurLevelBaseExperience = int.Parse(m_lstFileData[3].ToString());
			// float.ToString and float.Parse both follow the current culture, so the percentage
			// reads back as written as long as the culture does not change.
			PlayerData.g_tagPlayerData.fLevePercent = float.Parse(m_lstFileData[4].ToString());
			PlayerData.m_tagLoginUserData.m_strMachineName = m_lstFileData[5].ToString();
			PlayerData.m_tagLoginUserData.m_strUserName = m_lstFileData[6].ToString();
			PlayerData.m_tagLoginUserData.m_strNickName = m_lstFileData[7].ToString();
			PlayerData.m_tagLoginUserData.m_strPassWord = m_lstFileData[8].ToString();
			PlayerData.m_tagLoginUserData.m_nUserId = int.Parse(m_lstFileData[9].ToString());
			PlayerData.m_tagLoginUserData.m_nTotalSignInCount = int.Parse(m_lstFileData[10].ToString());
			PlayerData.g_tagPlayerData.m_nMyCoins = int.Parse(m_lstFileData[11].ToString());
			PlayerData.g_tagPlayerData.m_nPoolCoins = int.Parse(m_lstFileData[12].ToString());
			m_objLoadTarget = m_objLoadSource;
		}
	}
}
