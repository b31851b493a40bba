/*
 * Holds a fixed table of 24 achievements in a static array and saves each one's progress count and
 * finished state through the BaseDataFile text or binary routines. InitData sets the file name and
 * asks for two stored values per achievement. DataToString flattens counts and states into the
 * shared list in index order, and StringToData reads them back in the same order and works out
 * whether every achievement is finished. GetData swaps localized texts into the table on its first
 * call, and GetIconName picks a gray or gold icon from an entry's state. All of this state is
 * static, so every instance shares one table.
 */
using UnityEngine;

public class AchievementDataFile : BaseDataFile
{
	/// <summary>
	/// Stored in the file as its integer value, so only 0 and 1 match a named state; StringToData
	/// casts whatever number it reads.
	/// </summary>
	public enum AchievementState
	{
		Unfinished = 0,
		Finished = 1,
	}
	/// <summary>
	/// Each value equals the index of its entry in m_tagAchievementData, because the table below is
	/// built in this same order.
	/// </summary>
	public enum AchievementType
	{
		CoinZero = 0,
		IntensifyAllCoin = 1,
		FireCoin1000 = 2,
		GetLinghtingCoin1Time = 3,
		GetVenomCoin10Times = 4,
		GetFireCoin20Times = 5,
		GetDeathCoin30Times = 6,
		GetDoubleCoin40Times = 7,
		GetNpcItem150Times = 8,
		PlayerLevelTo30 = 9,
		ContinuousOnline1Week = 10,
		Share10Times = 11,
		MissionComplete100Times = 12,
		Killed10Cabbages = 13,
		Killed50Clovers = 14,
		Killed150Mushrooms = 15,
		Killed200Radishis = 16,
		Killed250CalaLily = 17,
		Killed300Corpses = 18,
		Killed200Ananas = 19,
		Killed250Jasmines = 20,
		Killed300Catuses = 21,
		Killed500NPCs = 22,
		Killed1000NPCs = 23,
	}
	/// <summary>
	/// One achievement row. Through the file, only nCurCount and eState are loaded and saved; the
	/// name, description and finished-share text are replaced by GetData, and the other fields keep
	/// their table values.
	/// </summary>
	public struct AchievementData_T
	{
		public string strIconName;	 // 成就图标名称
		public string strName;	 // 成就名称
		public AchievementType eType;//成就类型
		public int nCurCount;	 //成就当前数量
		public int nMaxCount;	 //成就最大数量
		public int nAwardCoins;	//奖励金币数量
		public string strRepersent; //成就描述

		public AchievementState eState;//成就当前状态
		public string strShareUnfinishedFeeling;
		//分享：在成就界面分享(未完成)
		public string strShareFinishedFeeling;		//分享：完成任务获得奖励后分享

		/// <summary>
		/// Every entry starts with a count of 0 and the Unfinished state; reading a saved file
		/// replaces both.
		/// </summary>
		public AchievementData_T(string IconName, string Name, AchievementType Type, int MaxCount, int AwardCoins, string Repersent,
			string strShare1, string strShare2)
		{
			strIconName = IconName;
			strName = Name;
			eType = Type;
			nCurCount = 0;
			nMaxCount = MaxCount;
			nAwardCoins = AwardCoins;
			strRepersent = Repersent;
			eState = AchievementState.Unfinished;
			strShareUnfinishedFeeling = strShare1;
			strShareFinishedFeeling = strShare2;
		}
	}
	/// <summary>
	/// Must match the table length. DataToString and StringToData loop this many times, and
	/// InitData reserves twice this many stored values (24 × 2 = 48).
	/// </summary>
	public const int MAX_ACHIEVEMENT_COUNT = 24;
	/// <summary>
	/// Only StringToData sets this, so it stays false until a saved file is parsed, including right
	/// after a new file has been made with default data.
	/// </summary>
	private static bool m_bIsAllFinished = false;

	/// <summary>
	/// Built-in rows give the icon base name, name, type, target count, coin award, description and
	/// two share texts, in that order.
	/// </summary>
	public static AchievementData_T[] m_tagAchievementData =
		{
			new AchievementData_T("UI_cj_qiongguangdan","穷光蛋",AchievementType.CoinZero,1,10,"金币变为0              ", "！",
			                      "哎呀 一不小心就成了穷光蛋了！大家一起来变高帅富吧！            "),
			new AchievementData_T("UI_cj_jinbi","金币爱好者",AchievementType.IntensifyAllCoin,9,250,"强化所有的金币         ", "！",
			                      "我今天成功晋升成了金币爱好者，你也可以！                       " ),
			new AchievementData_T("UI_cj_huoli","火力全开",AchievementType.FireCoin1000,1000,110, "发射1000枚金币         ", "！",
			                      "嘿！火力全开！千金得来不费力呀！就在《部落推币》               "),
			new AchievementData_T("UI_cj_shandian","闪电侠",AchievementType.GetLinghtingCoin1Time,1,5, "获得1次闪电金币        ", "！",
			                      "天空一声巨响！闪电侠隆重登场！                                 " ),
			new AchievementData_T("UI_cj_judu","剧毒之刺",AchievementType.GetVenomCoin10Times,10,20, "获得10次巨毒金币       ", "！",
			                      "我获得了“毒液飞溅”成就，请大家一起来玩吧！                   "),
			new AchievementData_T("UI_cj_huoyan","烈焰焚身",AchievementType.GetFireCoin20Times,20,50, "获得20次火焰金币       ", "！",
			                      "走过火焰山！捡到好多金币！一起来吧就在《部落推币》！           "),
			new AchievementData_T("UI_cj_shouhu","守护之力",AchievementType.GetDeathCoin30Times,30,90, "获得30次守护之力       ", "！",
			                      "死神来了！你要怎么办！赶紧跑吧！就在《部落推币》               "),
			new AchievementData_T("UI_cj_caishen","财神爷",AchievementType.GetDoubleCoin40Times,40,100, "获得40次双倍金币       ", "！",
			                      "天上掉金币啦！赶快来捡啊！                                     "),
			new AchievementData_T("UI_cj_daoju","道具达人",AchievementType.GetNpcItem150Times,150,60, "获取到150个可兑换道具  ", "！",
			                      "收集达人就是我！来吧，满足你的所有强迫症就在《部落推币》       "),
			new AchievementData_T("UI_cj_wangzhe","顶级王者",AchievementType.PlayerLevelTo30,30, 300, "等级提升至30级         ", "！",
			                      "我是站在顶峰的王者！你敢来来挑战吗？                           "),
			new AchievementData_T("UI_cj_shouwei","花园守卫",AchievementType.ContinuousOnline1Week,7,100, "持续1周每天上线        ", "！",
			                      "作为勤劳的小蜜蜂，我每天都在《部落推币》你在吗？               "),
			new AchievementData_T("UI_cj_fenxiang","分享达人",AchievementType.Share10Times, 10, 100, "分享10次               ", "！",
			                      "我是分享达人，一起来晒出你的成就吧！                           "),
			new AchievementData_T("UI_cj_renwu","任务狂",AchievementType.MissionComplete100Times,100, 150, "完成100个任务          ", "！",
			                      "玩到手抽经了！你能坚持这么久不！                               "),
			new AchievementData_T("UI_cj_ganlan","甘蓝王",AchievementType.Killed10Cabbages,10,5, "击杀10个紫甘蓝         ", "！",
			                      "甘蓝圆滚滚，滚过来，滚过去！                                   "),
			new AchievementData_T("UI_cj_xingyun","幸运草",AchievementType.Killed50Clovers, 50, 20, "击杀50个五叶草         ", "！",
			                      "今天我成功的守株待兔了，你要一起来么！                         "),
			new AchievementData_T("UI_cj_mogu","采蘑菇",AchievementType.Killed150Mushrooms,150,60, "击杀150个蘑菇          ", "！",
			                      "我是小红帽！我为自己代言！再也不怕大灰狼了！                   "),
			new AchievementData_T("UI_cj_luobo","萝卜爱好者",AchievementType.Killed200Radishis,200,100, "击杀200个白萝卜        ", "！",
			                      "击败200个白萝卜                                                "),
			new AchievementData_T("UI_cj_baise","白色之恋",AchievementType.Killed250CalaLily,250,110, "击杀250马蹄莲          ", "！",
			                      "击败250个马蹄莲                                                "),
			new AchievementData_T("UI_cj_zhangai","扫清障碍",AchievementType.Killed300Corpses,300,150, "击杀300个食人花        ", "！",
			                      "击败300个食人花                                                "),
			new AchievementData_T("UI_cj_boluo","菠萝控",AchievementType.Killed200Ananas,200,100, "击杀200个菠萝          ", "！",
			                      "击败200个菠萝                                                  "),
			new AchievementData_T("UI_cj_moli","茉莉拥护者",AchievementType.Killed250Jasmines,250,110, "击杀250茉莉            ", "！",
			                      "击败250朵茉莉                                                  "),
			new AchievementData_T("UI_cj_ciqiu","刺球",AchievementType.Killed300Catuses,300,150, "击杀300仙人球          ", "！",
			                      "击败300个仙人球                                                "),
			new AchievementData_T("UI_cj_zhongzhi","种植者",AchievementType.Killed500NPCs,500,150, "击杀500个NPC           ", "！",
			                      "疯狂点到手抽筋！你想也体验当高手的快感吗！快来《魔法花园推币》 "),
			new AchievementData_T("UI_cj_yuanding","园丁",AchievementType.Killed1000NPCs, 1000, 300, "击杀1000个NPC          ", "！",
			                      "虐菜千年杀！你敢不敢来战！                                     "),
		};
	/// <summary>
	/// Appends a suffix to the base icon name according to state. For example, entry 0 yields
	/// "UI_cj_qiongguangdan_gray" while Unfinished and "UI_cj_qiongguangdan_gold" once Finished. A
	/// state other than 0 or 1, which StringToData can produce from the file, matches no case and
	/// returns an empty string. An index outside 0–23 throws.
	/// </summary>
	public static  string GetIconName(int nIndex)
	{
		string strIconName = string.Empty;
		switch (m_tagAchievementData[nIndex].eState)
		{
		case AchievementState.Unfinished:
			strIconName = m_tagAchievementData[nIndex].strIconName + "_gray";
			break;
		case AchievementState.Finished:
			strIconName = m_tagAchievementData[nIndex].strIconName + "_gold";
			break;
		}
		return strIconName;
	}

	/// <summary>
	/// Loads the localized texts on the first call only, guarded by m_bInitData. It returns the
	/// static array itself, so element writes made through the result change what DataToString
	/// later saves.
	/// </summary>
	public static  AchievementData_T[] GetData()
	{
		if (!m_bInitData)
		{
			// The flag is set first so later calls skip the copying. Entry k takes its name from
			// Lgg.LggA[118 + k], its description from [142 + k] and its finished-share text from
			// [166 + k]; for example, entry 5 uses 123, 147 and 171.
			m_bInitData = true;
			m_tagAchievementData[0].strName = Lgg.LggA[118];
			m_tagAchievementData[1].strName = Lgg.LggA[119];
			m_tagAchievementData[2].strName = Lgg.LggA[120];
			m_tagAchievementData[3].strName = Lgg.LggA[121];
			m_tagAchievementData[4].strName = Lgg.LggA[122];
			m_tagAchievementData[5].strName = Lgg.LggA[123];
			m_tagAchievementData[6].strName = Lgg.LggA[124];
			m_tagAchievementData[7].strName = Lgg.LggA[125];
			m_tagAchievementData[8].strName = Lgg.LggA[126];
			m_tagAchievementData[9].strName = Lgg.LggA[127];
			m_tagAchievementData[10].strName = Lgg.LggA[128];
			m_tagAchievementData[11].strName = Lgg.LggA[129];
			m_tagAchievementData[12].strName = Lgg.LggA[130];
			m_tagAchievementData[13].strName = Lgg.LggA[131];
			m_tagAchievementData[14].strName = Lgg.LggA[132];
			m_tagAchievementData[15].strName = Lgg.LggA[133];
			m_tagAchievementData[16].strName = Lgg.LggA[134];
			m_tagAchievementData[17].strName = Lgg.LggA[135];
			m_tagAchievementData[18].strName = Lgg.LggA[136];
			m_tagAchievementData[19].strName = Lgg.LggA[137];
			m_tagAchievementData[20].strName = Lgg.LggA[138];
			m_tagAchievementData[21].strName = Lgg.LggA[139];
			m_tagAchievementData[22].strName = Lgg.LggA[140];
			m_tagAchievementData[23].strName = Lgg.LggA[141];

			m_tagAchievementData[0].strRepersent = Lgg.LggA[142];
			m_tagAchievementData[1].strRepersent = Lgg.LggA[143];
			m_tagAchievementData[2].strRepersent = Lgg.LggA[144];
			m_tagAchievementData[3].strRepersent = Lgg.LggA[145];
			m_tagAchievementData[4].strRepersent = Lgg.LggA[146];
			m_tagAchievementData[5].strRepersent = Lgg.LggA[147];
			m_tagAchievementData[6].strRepersent = Lgg.LggA[148];
			m_tagAchievementData[7].strRepersent = Lgg.LggA[149];
			m_tagAchievementData[8].strRepersent = Lgg.LggA[150];
			m_tagAchievementData[9].strRepersent = Lgg.LggA[151];
			m_tagAchievementData[10].strRepersent = Lgg.LggA[152];
			m_tagAchievementData[11].strRepersent = Lgg.LggA[153];
			m_tagAchievementData[12].strRepersent = Lgg.LggA[154];
			m_tagAchievementData[13].strRepersent = Lgg.LggA[155];
			m_tagAchievementData[14].strRepersent = Lgg.LggA[156];
			m_tagAchievementData[15].strRepersent = Lgg.LggA[157];
			m_tagAchievementData[16].strRepersent = Lgg.LggA[158];
			m_tagAchievementData[17].strRepersent = Lgg.LggA[159];
			m_tagAchievementData[18].strRepersent = Lgg.LggA[160];
			m_tagAchievementData[19].strRepersent = Lgg.LggA[161];
			m_tagAchievementData[20].strRepersent = Lgg.LggA[162];
			m_tagAchievementData[21].strRepersent = Lgg.LggA[163];
			m_tagAchievementData[22].strRepersent = Lgg.LggA[164];
			m_tagAchievementData[23].strRepersent = Lgg.LggA[165];

			m_tagAchievementData[0].strShareFinishedFeeling = Lgg.LggA[166];
			m_tagAchievementData[1].strShareFinishedFeeling = Lgg.LggA[167];
			m_tagAchievementData[2].strShareFinishedFeeling = Lgg.LggA[168];
			m_tagAchievementData[3].strShareFinishedFeeling = Lgg.LggA[169];
			m_tagAchievementData[4].strShareFinishedFeeling = Lgg.LggA[170];
			m_tagAchievementData[5].strShareFinishedFeeling = Lgg.LggA[171];
			m_tagAchievementData[6].strShareFinishedFeeling = Lgg.LggA[172];
			m_tagAchievementData[7].strShareFinishedFeeling = Lgg.LggA[173];
			m_tagAchievementData[8].strShareFinishedFeeling = Lgg.LggA[174];
			m_tagAchievementData[9].strShareFinishedFeeling = Lgg.LggA[175];
			m_tagAchievementData[10].strShareFinishedFeeling = Lgg.LggA[176];
			m_tagAchievementData[11].strShareFinishedFeeling = Lgg.LggA[177];
			m_tagAchievementData[12].strShareFinishedFeeling = Lgg.LggA[178];
			m_tagAchievementData[13].strShareFinishedFeeling = Lgg.LggA[179];
			m_tagAchievementData[14].strShareFinishedFeeling = Lgg.LggA[180];
			m_tagAchievementData[15].strShareFinishedFeeling = Lgg.LggA[181];
			m_tagAchievementData[16].strShareFinishedFeeling = Lgg.LggA[182];
			m_tagAchievementData[17].strShareFinishedFeeling = Lgg.LggA[183];
			m_tagAchievementData[18].strShareFinishedFeeling = Lgg.LggA[184];
			m_tagAchievementData[19].strShareFinishedFeeling = Lgg.LggA[185];
			m_tagAchievementData[20].strShareFinishedFeeling = Lgg.LggA[186];
			m_tagAchievementData[21].strShareFinishedFeeling = Lgg.LggA[187];
			m_tagAchievementData[22].strShareFinishedFeeling = Lgg.LggA[188];
			m_tagAchievementData[23].strShareFinishedFeeling = Lgg.LggA[189];
		}
		return m_tagAchievementData;
	}

	/// <summary>
	/// Shared by all instances; once set, the localized texts are not copied again.
	/// </summary>
	private static bool m_bInitData = false;

	/// <summary>
	/// Called from Init before the file path is built, so the path uses this name. The list then
	/// holds one count and one state per achievement.
	/// </summary>
	protected override void InitData()
	{
		m_strDefualtFileName = "AchievementData.txt";
		SETTING_DATA_MAX_VARIABLE = 2 * MAX_ACHIEVEMENT_COUNT;
	}
	
	/// <summary>
	/// Writes achievement k to list slot 2k (the count) and slot 2k+1 (the state as an integer);
	/// for example, achievement 3 goes to slots 6 and 7. The list must already have 48 slots, from
	/// CreateDefaultData or a read. With an empty list it returns false, and WriteFile then saves
	/// nothing.
	/// </summary>
	protected override bool DataToString()
	{
		if (m_lstFileData.Count > 0)
		{
			int i = 0;

			for (int k = 0; k < MAX_ACHIEVEMENT_COUNT; ++k)
			{
				m_lstFileData[i] = m_tagAchievementData[k].nCurCount.ToString();
				i++;
				m_lstFileData[i] = ((int)m_tagAchievementData[k].eState).ToString();
				i++;
			}
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Reads the slots in the same pairs that DataToString writes. It needs at least 48 entries: a
	/// shorter list throws from the indexer, and a non-numeric entry throws from int.Parse, leaving
	/// the entries before it already updated.
	/// </summary>
	protected override void StringToData()
	{
		if (m_lstFileData.Count > 0)
		{
			// Starts as true and is cleared by any entry that reads back as Unfinished. A state
			// that is neither 0 nor 1 does not clear it.
			m_bIsAllFinished = true;
			int i = 0;

			for (int k = 0; k < MAX_ACHIEVEMENT_COUNT; ++k)
			{
				m_tagAchievementData[k].nCurCount = int.Parse(m_lstFileData[i].ToString());
				i++;
				m_tagAchievementData[k].eState = (AchievementState)int.Parse(m_lstFileData[i].ToString());
				i++;

				if (m_tagAchievementData[k].eState == AchievementState.Unfinished)
				{
					m_bIsAllFinished = false;
				}
			}
		}
	}

	/// <summary>
	/// Reflects only the last parsed file; finishing an achievement in memory does not change it
	/// until the data is saved and read again.
	/// </summary>
	public static bool IsAllFinished()
	{
		return m_bIsAllFinished;
	}
}
