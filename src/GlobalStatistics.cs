/*
 * Keeps the game's shared statistics and inventory state in static fields: per-round coin counts,
 * two award tallies (items spawned and items obtained), exchanged-coin unlock flags, upgrade
 * levels, draw counts, pool figures, a save-notice timer and summon flags. Callers record awards
 * through AddAwardItem, which also advances achievement counters. They query or add stock through
 * ErgodicItems or ErgodicItemsEx, which route each item type through AddAwardItemEx to
 * DisposeData. The attached component's OnGUI polls those counters every GUI event and opens the
 * achievement panel that Start located, so Start must run first in the Game1 scene. ShowData draws
 * debug panels and also recomputes a few derived totals.
 */
using UnityEngine;

/// <summary>
/// Mixes one instance part (the achievement dialog reference and the Unity callbacks) with a large
/// static part, so the static data is shared by every instance and outlives any single component.
/// </summary>
public class GlobalStatistics : MonoBehaviour {

	/// <summary>
	/// Upper bound checked by IsItemCanUpgrad: a level of 5 or more reports "cannot upgrade".
	/// SetItemCanUpgrad does not clamp to it.
	/// </summary>
	private const int MAX_ITEM_LEVEL = 5;
	/// <summary>
	/// Compared against the requested type in IsCoinCanBeUsed to fill its bIsActive output; nothing
	/// in this class changes it from BaseCoin.
	/// </summary>
	public static CoinItemType m_eActiveCoinItemType = CoinItemType.BaseCoin ;   //当前激活子弹的类型
	/// <summary>
	/// fTime counts down inside ShowData, and bIsSave is re-derived there from whether fTime is
	/// still positive.
	/// </summary>
	public static SaveFileInfo m_tagSaveFileInfo;  //存档信息
	#region 统计各种数据
	/// <summary>
	/// nExistCoins is not kept up to date by events; ShowData recomputes it from the shot,
	/// destroyed and awarded counts each time it draws.
	/// </summary>
	public static GlobalData  m_tagStatisticsData ;  //单局游戏的数据统计
	/// <summary>
	/// Incremented by AddAwardItem when bIsBornItem is true; shown as the right-hand number in the
	/// debug award panel.
	/// </summary>
	public static AwardItemData  m_tagBornAwardItemData ;  //当前道具发送的次数统计
	/// <summary>
	/// Incremented by AddAwardItem when bIsBornItem is false. It is also the only tally
	/// ErgodicItems and ErgodicItemsEx read or add to.
	/// </summary>
	public static AwardItemData  m_tagGetAwardItemData ;   //当前道具获得的次数统计
	/// <summary>
	/// Read by IsCoinCanBeUsed and written by SetCoinUsed; BaseCoin has no flag because it is
	/// always usable.
	/// </summary>
	public static ExchangeCoinItemData  m_tagExchangeCoinItemData ;     //已兑换的转蛋的项
	/// <summary>
	/// Starts with every level at 0 as a static default; Init raises them to 1 the first time it
	/// sees the lightning level at 0 or below.
	/// </summary>
	public static IntensifyItemData  m_tagIntensifyItemData ;     //兑换的子弹的当前强化等级
	public static LuckData  m_tagLuckData ;   //抽奖的数据
	public static PoolData  m_tagPoolData ;   //奖池的数据
	/// <summary>
	/// Sized by the Max_SummonNPC sentinel (3 entries) and indexed by casting a SummonNPCType, so
	/// adding a summon type before the sentinel grows the array automatically.
	/// </summary>
	public static bool[] m_tagSummonNPCData=new bool[(int)SummonNPCType.Max_SummonNPC];   //召唤NPC的数据统计
	#endregion

	/// <summary>
	/// Filled by Start only when the current scene is Game1; UpdateAchievmentData returns early in
	/// other scenes, so it never touches this field while it is null there.
	/// </summary>
	public AchievementBoardDlg  m_clsAchievementBoardDlg ;  //成就面板
	/// <summary>
	/// A 6 by 5 integer table whose first row is all zeros; no method in this class reads it.
	/// </summary>
	public static int[,] MagicCoinLeveEffectData = new int[6,5]{
		{0,0,0,0,0},
		{5,6,7,8,9},    
		{5,6,7,8,9},   
		{2,3,4,5,6},
		{10,11,12,13,14},     
		{10,12,14,16,18} };   

	/// <summary>
	/// 子弹的类型
	/// </summary>
	public enum CoinItemType : int
	{
		/// <summary>
		/// Values run 0 through 9 in declaration order with no gaps. IsCoinCanBeUsed and
		/// SetCoinUsed switch on each of them, so a new member needs a matching flag and case in
		/// both.
		/// </summary>
		BaseCoin = 0,
		Strawberry ,              //草莓
		Football ,                //熊掌
		Jiong ,                   //猪头
		FivePointedStar ,         //五角星		
		Sunflower ,               //向日葵
		Skeleton,                 //蘑菇	
		Love,                     //爱心
		Sun,						//橙子
		Clover,						//四叶草
	}
	/// <summary>
	/// 召唤符的类型
	/// </summary>
	public enum  SummonNPCType
	{
		Sika = 0,					//菠萝梦罗
		Buffalo,                    //紫茉莉黄峰
		Rhinoceros,					//仙人球犀牛

		/// <summary>
		/// Sentinel holding the number of summon types (3). It sizes m_tagSummonNPCData and bounds
		/// the reset loop in Init, and it must not be passed to the accessors, since it would index
		/// past the array.
		/// </summary>
		Max_SummonNPC,
	}
	/// <summary>
	/// 道具统计的数据结构
	/// </summary>
	public struct AwardItemData
	{
		/// <summary>
		/// One counter per item type handled by the switches in AddAwardItem and AddAwardItemEx.
		/// The same struct shape backs both the spawned and obtained tallies, and each field is
		/// paired by name with a Coin.ItemType case.
		/// </summary>
		public int nBase_Coin  ;
		public int nJewel_Green ;        //绿甘蓝
		public int nJewel_Bule  ;        // 绿白甘蓝
		public int nJewel_Red ;          //红宝石 
		public int nRabbit_Ear_Green ;   //绿耳朵 
		public int nRabbit_Ear_Bule ;    //蓝耳朵 
		public int nRabbit_Ear_Red ;     //红耳朵 
		public int nGlasses_Green ; //蓝蘑菇
		public int nGlasses_Bule ;       //绿蘑菇
		public int nGlasses_Red ;        //红蘑菇
		public int nTortoise_Shell_Green ; //绿萝卜
		public int nTortoise_Shell_Bule ;  //紫萝卜
		public int nTortoise_Shell_Red ;   //红萝卜
		public int nPeach_Green ;        //黄马蹄莲
		public int nPeach_Blue ;         //绿马蹄莲
		public int nPeach_Red ;          //红马蹄莲
		public int nCrown_Green  ;       //绿食人花
		public int nCrown_Blue ;         //蓝食人花
		public int nCrown_Red  ;         //红食人花
		public int nAnanas_Green  ;      //绿菠萝
		public int nAnanas_Blue  ;       //蓝菠萝
		public int nAnanas_Red  ;        //红菠萝
		public int nJasmine_Green  ;     //绿茉莉
		public int nJasmine_Blue  ;      //蓝茉莉
		public int nJasmine_Red  ;       //红茉莉
		public int nCactus_Green ;       //绿仙人球
		public int nCactus_Blue  ;       //蓝仙人球
		public int nCactus_Red  ;        //红仙人球
		public int nLightning_Coin  ;    //闪电币
		public int nVenom_Coin  ;        //毒液币
		public int nFire_Coin  ;         //火焰币
		public int nDeath_Coin  ;        //守护币
		public int nDouble_Coin  ;       //双倍币
		public int nTwo_Coin  ;          //两块币
		public int nFour_Coin  ;         //四块币
		public int nSix_Coin  ;          //六块币
		public int nTwelve_Coin  ;       //十二块币
		public int nTwenty_Coin_Box ;    //20块币箱
		public int nThirty_Coin_Box ;    //30块币箱  
		public int nBonus   ;            //推币器  
		public int nBonus50 ;      //有道具的彩金槽，包含50%
		public int nBonus100 ;     //有道具的彩金槽，包含100%
	}
	/// <summary>
	/// 转换的金币类型结构
	/// </summary>
	public struct ExchangeCoinItemData
	{
		/// <summary>
		/// One unlock flag per CoinItemType except BaseCoin, in enum order, toggled through
		/// SetCoinUsed.
		/// </summary>
		public bool bStrawberry;              //草莓
		public bool bFootball;                //熊掌
		public bool bJiong;                   //猪头
		public bool bFivePointedStar;         //五角星		
		public bool bSunflower;               //向日葵
		public bool bSkeleton;                //蘑菇	
		public bool bLove;                    //爱心
		public bool bSun;					    //橙子
		public bool bClover;					//四叶草
	}
	/// <summary>
	/// 可强化的子弹类型
	/// </summary>
	public struct IntensifyItemData
	{
		/// <summary>
		/// Levels for the five upgradable coin types. IsItemCanUpgrad and SetItemCanUpgrad map the
		/// matching Coin.ItemType values onto these fields.
		/// </summary>
		public int  nLightning_Coin_Lv ;//闪电币强化等级
		public int  nVenom_Coin_Lv ;        //毒液币强化等级
		public int  nFire_Coin_Lv  ;         //火焰币强化等级
		public int  nDeath_Coin_Lv ;        //守护币强化等级
		public int  nDouble_Coin_Lv ;       //双倍币强化等级
	}
	/// <summary>
	/// 抽奖的次数统计
	/// </summary>
	public struct LuckData   
	{
		/// <summary>
		/// Overwritten in ShowData with the sum of the fourteen other counters, so any value stored
		/// here directly is replaced the next time the debug view draws.
		/// </summary>
		public int nTotalLuckCounts;      //抽奖的总次数
		public int nLightningCount;      //闪电金币的幸运数量
		public int nVenomCount;       //毒液金币的幸运数量
		public int nFlameCount;       //火焰金币的幸运数量
		public int nDeathCount  ;      //守护金币的幸运数量
		public int nDoubleCoin ;      //双倍金币的幸运数量
		public int nCoinX12Count ;       //金币12的的幸运数量
		public int nJackpot20Count;  //金币盒20数量
		public int nJackpot30Count;  //金币盒30数量
		public int nCoinX2Count;    //金币2数量
		public int nCoinX4Count;   //金币4数量
		public int nCoinX6Count;   //金币6数量
		public int nBonusCount ;//推币器
		public int nJackpot50Count ;  //彩金50%的幸运数量
		public int nJackpot100Count ;   //彩金100%的幸运数量
	}
	/// <summary>
	/// 单局游戏的通用数据
	/// </summary>
	public struct GlobalData
	{
		public int nTotalBornCoinCont  ;    //金币出生的总个数
		/// <summary>
		/// Derived as shot minus destroyed plus awarded; for example 30 shot, 10 destroyed and 5
		/// awarded gives 25 on the table.
		/// </summary>
		public int nExistCoins ;         //当前台面上的金币数量
		public int nShootCoinCont  ;    //弹出的金币数目
		public int nAwardCoins ;       //打开盒子的金币数目
		public int nDestoryCoins ;      //被回收的金币数目
		public int nPlayerGetCoins ;    //玩家通关落袋的金币数目
		/// <summary>
		/// The subset of nPlayerGetCoins that went into the center pocket; ShowData reports the
		/// side pockets as the difference, e.g. 40 total and 15 center gives 25 side.
		/// </summary>
		public int nPlayerGetCenterPocketCoins  ;    //玩家通关落袋的金币数目
		public int nCurLuckNumber  ;     //抽奖的幸运号码
	}
	/// <summary>
	/// 奖池的数据
	/// </summary>
	public struct PoolData   
	{
		public int nStartPoolPoint  ;       //奖池的启始积分大小
		public int nCurPoolPoint  ;      //奖池的当前积分大小
		public int nAddPoolPoints  ;       //增加的总积分
		public int nLossPoolPoints  ;      //耗费的总积分
		public float fCurPoolReturnedFraction  ;     //当前奖池的奖池返还率
		public float nPoolLuckDrawScore  ;    //当前兑蛋分数　＝　当前奖池的总分数　＊　Ｘ%
		public float fPoolLuckDrawScoreFraction ;// 扣除兑换的比率   ＜ｒｅｔｕｒｎ＞　７％　＊　ｎＰｏｏｌＬｕｃｋＤｒａｗＳｃｏｒｅ　＜ ／ｒｅｔｕｒｎ＞
		public float nPoolPassStageScore  ;   //当前使用的总积分=当前奖池的总分数  ＊  Ｘ%
		public float fPoolPassStageScoreFraction  ;    // 扣除通关彩金兑换的比率 ＜ｒｅｔｕｒｎ＞　４５％　＊　ｎＰｏｏｌ　Ｐａｓｓ　Ｓｔａｇｅ　Ｓｃｏｒｅ　＜ ／ｒｅｔｕｒｎ＞
		public float nBufferPoolPoints  ;    //缓冲池的总积分=当前奖池的总分数－　兑蛋积分－当前通关彩金积分
	}
	/// <summary>
	/// 存档数据
	/// </summary>
	public struct SaveFileInfo   
	{
		/// <summary>
		/// Set to true by ShowData while fTime is still above zero and false otherwise; Init clears
		/// it.
		/// </summary>
		public bool  bIsSave ;   //改变了就存储一下
		/// <summary>
		/// Seconds left on the save notice; ShowData subtracts Time.deltaTime on each call and
		/// shows the truncated whole seconds.
		/// </summary>
		public float fTime;      // 显示存储成功的时间
	}
	
	/// <summary>
	/// Looks up the achievement panel by its hierarchy path and hides it, so it stays closed until
	/// an achievement completes. If the path does not exist, GameObject.Find returns null and the
	/// GetComponent call throws.
	/// </summary>
	void  Start ()
	{
		if(GlobalClass.GetCurScence() == GlobalClass.ScenceName.Game1)
		{
			m_clsAchievementBoardDlg = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/AchievementBoard").GetComponent <AchievementBoardDlg>();
			m_clsAchievementBoardDlg.Show(false);
		}
	}
	
	void  Update (  )
	{
		
	}
	
	/// <summary>
	/// OnGUI can fire several times per frame, once per GUI event, so the achievement scan runs at
	/// least that often.
	/// </summary>
	void  OnGUI (  )
	{
		UpdateAchievmentData();
	}

	/// <summary>
	/// Scans every achievement slot and promotes any Unfinished entry whose current count has
	/// reached its target to Finished. For example, a count of 10 against a target of 10 qualifies.
	/// Because the state is written back, each achievement opens the panel only once; if several
	/// qualify in the same scan, each is passed to Init and Show in turn.
	/// </summary>
	public void  UpdateAchievmentData()
	{
		if(GlobalClass.GetCurScence() != GlobalClass.ScenceName.Game1)  return ;

		//检查成就项
		AchievementDataFile.AchievementData_T tagData;
		for(int i =0 ;i<AchievementDataFile.MAX_ACHIEVEMENT_COUNT;i++)
		{
			tagData = AchievementDataFile.GetData()[i] ;
			if(tagData.eState == AchievementDataFile.AchievementState.Unfinished)  //没完成
			{
				if(tagData.nCurCount >= tagData.nMaxCount) //完成了
				{
					// The new state is written through GetData()[i] rather than through tagData,
					// so the change reaches the stored achievement list.
					AchievementDataFile.GetData()[i].eState = AchievementDataFile.AchievementState.Finished ;   //更改状态
					//打开成就面板
					m_clsAchievementBoardDlg.Init(tagData.eType);
					m_clsAchievementBoardDlg.Show(true);
				}
			}
		}  
	}
	/// <summary>
	/// 初始化基本的信息
	/// </summary>
	public static void  Init()       
	{
		// Uses a lightning level of 0 or below as the sign that levels were never set. When true,
		// all five levels go to 1 and every summon flag is cleared; otherwise loaded levels and
		// flags are kept.
		if(m_tagIntensifyItemData.nLightning_Coin_Lv <= 0 )   //没有初始化过
		{
			m_tagIntensifyItemData.nLightning_Coin_Lv = 1 ;  //闪电币强化等级
			m_tagIntensifyItemData.nVenom_Coin_Lv = 1;        //毒液币强化等级
			m_tagIntensifyItemData.nFire_Coin_Lv = 1 ;        //火焰币强化等级
			m_tagIntensifyItemData.nDeath_Coin_Lv  = 1;       //守护币强化等级
			m_tagIntensifyItemData.nDouble_Coin_Lv   = 1;     //双倍币强化等级

			for(int i =0 ;i<(int)SummonNPCType.Max_SummonNPC;i++)
			{
				m_tagSummonNPCData[i] = false ;    //不能召唤
			}
		}
		// The save notice is reset on every call, whether or not the levels were initialised.
		m_tagSaveFileInfo.bIsSave = false ;     //不处于存档状态
		m_tagSaveFileInfo.fTime = 0 ;    //当前不需要显示存档成功的时间
	}
	
	
	/// <summary>
	/// Static GUILayout drawing, so it must be called from code running inside an OnGUI pass. It
	/// does nothing unless GlobalClass.g_bShowDebugDialog is set. While drawing it also updates
	/// nExistCoins, nTotalLuckCounts and the save-notice timer, so those values only change while
	/// the debug view is on.
	/// </summary>
	public static void  ShowData()   
	{	
		if(GlobalClass.g_bShowDebugDialog)  //显示调试信息
		{
			// Example: 50 shot, 20 destroyed and 8 awarded gives 38 coins on the table.
			m_tagStatisticsData.nExistCoins = m_tagStatisticsData.nShootCoinCont-m_tagStatisticsData.nDestoryCoins+m_tagStatisticsData.nAwardCoins ;     //计算台面上的金币数目
			GUILayout.BeginArea(new Rect(0, 20, 150, 350));
			GUILayout.Button("金币数据");   //金币数据

			GUILayout.Button("台面金币数："+m_tagStatisticsData.nExistCoins);   //台面上的金币数目
			GUILayout.Button("发射金币数："+m_tagStatisticsData.nShootCoinCont);    //发射的数目
			GUILayout.Button("奖励金币数："+m_tagStatisticsData.nAwardCoins);   //抽奖获得的数目
			// Total produced counts shot and awarded coins only; destroyed coins are not
			// subtracted here.
			GUILayout.Button("总产生金币："+(m_tagStatisticsData.nShootCoinCont+m_tagStatisticsData.nAwardCoins));

			GUILayout.Button("回收金币数："+m_tagStatisticsData.nDestoryCoins);   //被回收的数目
			GUILayout.Button("金币落袋总数："+m_tagStatisticsData.nPlayerGetCoins);         //可以落袋的金币
			GUILayout.Button("中袋落袋数："+m_tagStatisticsData.nPlayerGetCenterPocketCoins);   //中袋落袋数
			// Side pockets are not stored; they are the total pocketed minus the center-pocket
			// count.
			GUILayout.Button("边袋落袋数："+(m_tagStatisticsData.nPlayerGetCoins-m_tagStatisticsData.nPlayerGetCenterPocketCoins));   //边袋落袋数
		
			// GUILayout.Button returns true only on the GUI event in which it was clicked, so the
			// link opens once per click.
			if(GUILayout.Button("新浪分享",GUILayout.Height(50)))
			{
				Application.OpenURL("www.weibo.com");
			}
			GUILayout.EndArea();

			// Sum of all fourteen per-prize counters; e.g. 3 lightning, 2 venom and 5 double-coin
			// draws with the rest zero gives 10.
			m_tagLuckData.nTotalLuckCounts = m_tagLuckData.nLightningCount+m_tagLuckData.nVenomCount+
				m_tagLuckData.nFlameCount+m_tagLuckData.nDeathCount+m_tagLuckData.nDoubleCoin+m_tagLuckData.nCoinX12Count+
					m_tagLuckData.nJackpot20Count+m_tagLuckData.nJackpot30Count+m_tagLuckData.nCoinX2Count+m_tagLuckData.nCoinX4Count+
					m_tagLuckData.nCoinX6Count+m_tagLuckData.nBonusCount+m_tagLuckData.nJackpot50Count+m_tagLuckData.nJackpot100Count;   //抽奖的总次数

			// Each call subtracts one Time.deltaTime, so the countdown advances per call to
			// ShowData rather than per frame. It also stops advancing whenever the debug view is
			// off.
			if(m_tagSaveFileInfo.fTime >0 )    //存储的时间
			{
				m_tagSaveFileInfo.fTime -=Time.deltaTime ;
				m_tagSaveFileInfo.bIsSave = true;
			}
			else
			{
				m_tagSaveFileInfo.bIsSave = false;
			}	
			GUILayout.BeginArea(new Rect(150, 20, 150, 500));
			if(m_tagSaveFileInfo.bIsSave )
			{
				// The cast truncates, so 2.7 seconds remaining shows as 2.
				GUILayout.Button("抽奖环节统计(存盘成功：)"+(int)m_tagSaveFileInfo.fTime);   //抽奖环节统计
			}
			else
			{
				GUILayout.Button("抽奖环节统计");   //抽奖环节统计
			}
			GUILayout.Button("当前抽奖幸运号码："+m_tagStatisticsData.nCurLuckNumber);  //当前幸运拉取的级别
			GUILayout.Button("总抽奖数："+m_tagLuckData.nTotalLuckCounts);   //总抽奖数

			GUILayout.Button("闪电金币："+m_tagLuckData.nLightningCount);   //闪电金币的数量
			GUILayout.Button("毒液金币："+m_tagLuckData.nVenomCount);   //毒液金币的数量
			GUILayout.Button("火焰金币："+m_tagLuckData.nFlameCount);   //火焰金币的数量
			GUILayout.Button("守护之力："+m_tagLuckData.nDeathCount);   //守护金币的数量
			GUILayout.Button("双倍金币："+m_tagLuckData.nDoubleCoin);    //双倍金币的数量
			GUILayout.Button("金币x2："+m_tagLuckData.nCoinX2Count);    //金币x2的数量
			GUILayout.Button("金币x4："+m_tagLuckData.nCoinX4Count);    //金币x4的数量
			GUILayout.Button("金币x6："+m_tagLuckData.nCoinX6Count);    //金币x6的数量
			GUILayout.Button("金币x12："+m_tagLuckData.nCoinX12Count);    //金币x12的数量
			GUILayout.Button("Bonus："+m_tagLuckData.nBonusCount); 
			GUILayout.Button("彩金50%："+m_tagLuckData.nJackpot50Count);    //彩金50%的数量
			GUILayout.Button("彩金100%："+m_tagLuckData.nJackpot100Count);    //彩金100%的数量
			GUILayout.Button("金币盒子20："+m_tagLuckData.nJackpot20Count);    //金币盒子20的数量
			GUILayout.Button("金币盒子30："+m_tagLuckData.nJackpot30Count);    //金币盒子30的数量
			GUILayout.EndArea();

            GUILayout.BeginArea(new Rect(300, 20, 160, 350));
            GUILayout.Button("经验值数据");   //玩家经验值数据
            GUILayout.Button("当前经验："+PlayerData.g_tagPlayerData.nCurExperience);        //当前经验
            GUILayout.Button("升级经验："+PlayerData.g_tagPlayerData.nNexLevelExperience);          //升级经验
            GUILayout.Button("当前等级："+PlayerData.g_tagPlayerData.nCurLevel);    //当前等级
            GUILayout.Button("当前等级起始经验："+PlayerData.g_tagPlayerData.nCurLevelBaseExperience);  //当前等级起始经验
            GUILayout.Button("升级所需经验比率："+(int)(PlayerData.g_tagPlayerData.fLevePercent*100)+"%");   //升级经验比率
			GUILayout.Button("最大等级："+PlayerData.MAX_LEVEL);   //最大等级
			GUILayout.EndArea();

			//显示道具奖励统计
			GUILayout.BeginArea(new Rect(740, 20, 160, 940));
			GUILayout.Button("道具奖励统计");   //道具奖励统计
			// Each row reads "obtained/spawned" for one item type, from m_tagGetAwardItemData and
			// m_tagBornAwardItemData respectively.
			GUILayout.Button("金  币  "+m_tagGetAwardItemData.nBase_Coin+"/"+m_tagBornAwardItemData.nBase_Coin);   //金币
			GUILayout.Button("绿甘蓝  "+m_tagGetAwardItemData.nJewel_Green+"/"+m_tagBornAwardItemData.nJewel_Green);   //绿甘蓝
			GUILayout.Button("绿白甘蓝  "+m_tagGetAwardItemData.nJewel_Bule+"/"+m_tagBornAwardItemData.nJewel_Bule);    //绿白甘蓝
			GUILayout.Button("红宝石  "+m_tagGetAwardItemData.nJewel_Red+"/"+m_tagBornAwardItemData.nJewel_Red);     //红宝石
			GUILayout.Button("绿耳朵  "+m_tagGetAwardItemData.nRabbit_Ear_Green+"/"+m_tagBornAwardItemData.nRabbit_Ear_Green);   //绿耳朵
			GUILayout.Button("蓝耳朵  "+m_tagGetAwardItemData.nRabbit_Ear_Bule+"/"+m_tagBornAwardItemData.nRabbit_Ear_Bule);   //蓝耳朵
			GUILayout.Button("红耳朵  "+m_tagGetAwardItemData.nRabbit_Ear_Red+"/"+m_tagBornAwardItemData.nRabbit_Ear_Red);   //红耳朵
			GUILayout.Button("蓝蘑菇  "+m_tagGetAwardItemData.nGlasses_Green+"/"+m_tagBornAwardItemData.nGlasses_Green);   //蓝蘑菇
			GUILayout.Button("绿蘑菇  "+m_tagGetAwardItemData.nGlasses_Bule+"/"+m_tagBornAwardItemData.nGlasses_Bule);  //绿蘑菇
			GUILayout.Button("红蘑菇  "+m_tagGetAwardItemData.nGlasses_Red+"/"+m_tagBornAwardItemData.nGlasses_Red);   //红蘑菇
			GUILayout.Button("绿萝卜  "+m_tagGetAwardItemData.nTortoise_Shell_Green+"/"+m_tagBornAwardItemData.nTortoise_Shell_Green);//绿萝卜
			GUILayout.Button("紫萝卜  "+m_tagGetAwardItemData.nTortoise_Shell_Bule+"/"+m_tagBornAwardItemData.nTortoise_Shell_Bule);  //紫萝卜
			GUILayout.Button("红萝卜  "+m_tagGetAwardItemData.nTortoise_Shell_Red+"/"+m_tagBornAwardItemData.nTortoise_Shell_Red);  //红萝卜
			GUILayout.Button("黄马蹄莲  "+m_tagGetAwardItemData.nPeach_Green+"/"+m_tagBornAwardItemData.nPeach_Green);     //黄马蹄莲
			GUILayout.Button("绿马蹄莲  "+m_tagGetAwardItemData.nPeach_Blue+"/"+m_tagBornAwardItemData.nPeach_Blue);      //绿马蹄莲
			GUILayout.Button("红马蹄莲  "+m_tagGetAwardItemData.nPeach_Red+"/"+m_tagBornAwardItemData.nPeach_Red);       //红马蹄莲
			GUILayout.Button("绿食人花  "+m_tagGetAwardItemData.nCrown_Green+"/"+m_tagBornAwardItemData.nCrown_Green);      //绿食人花
			GUILayout.Button("蓝食人花  "+m_tagGetAwardItemData.nCrown_Blue+"/"+m_tagBornAwardItemData.nCrown_Blue);       //蓝食人花
			GUILayout.Button("红食人花  "+m_tagGetAwardItemData.nCrown_Red+"/"+m_tagBornAwardItemData.nCrown_Red);      //红食人花 
			GUILayout.Button("绿菠萝    "+m_tagGetAwardItemData.nAnanas_Green+"/"+m_tagBornAwardItemData.nAnanas_Green);      //绿菠萝
			GUILayout.Button("蓝菠萝    "+m_tagGetAwardItemData.nAnanas_Blue+"/"+m_tagBornAwardItemData.nAnanas_Blue);       //蓝菠萝
			GUILayout.Button("红菠萝    "+m_tagGetAwardItemData.nAnanas_Red+"/"+m_tagBornAwardItemData.nAnanas_Red);      //红菠萝 
			GUILayout.Button("绿茉莉    "+m_tagGetAwardItemData.nJasmine_Green+"/"+m_tagBornAwardItemData.nJasmine_Green);     //绿茉莉
			GUILayout.Button("蓝茉莉    "+m_tagGetAwardItemData.nJasmine_Blue+"/"+m_tagBornAwardItemData.nJasmine_Blue );      //蓝茉莉
			GUILayout.Button("红茉莉    "+m_tagGetAwardItemData.nJasmine_Red+"/"+m_tagBornAwardItemData.nJasmine_Red);      //红茉莉
			GUILayout.Button("绿仙人球  "+m_tagGetAwardItemData.nCactus_Green+"/"+m_tagBornAwardItemData.nCactus_Green);    //绿仙人球
			GUILayout.Button("蓝仙人球  "+m_tagGetAwardItemData.nCactus_Blue+"/"+m_tagBornAwardItemData.nCactus_Blue);     //蓝仙人球
			GUILayout.Button("红仙人球  "+m_tagGetAwardItemData.nCactus_Red+"/"+m_tagBornAwardItemData.nCactus_Red);      //红仙人球
			GUILayout.Button("闪电币  "+m_tagGetAwardItemData.nLightning_Coin+"/"+m_tagBornAwardItemData.nLightning_Coin); //闪电币
			GUILayout.Button("毒液币  "+m_tagGetAwardItemData.nVenom_Coin+"/"+m_tagBornAwardItemData.nVenom_Coin);    //毒液币
			GUILayout.Button("火焰币  "+m_tagGetAwardItemData.nFire_Coin+"/"+m_tagBornAwardItemData.nFire_Coin);    //火焰币
			GUILayout.Button("守护币  "+m_tagGetAwardItemData.nDeath_Coin+"/"+m_tagBornAwardItemData.nDeath_Coin);    //守护币
			GUILayout.Button("双倍币  "+m_tagGetAwardItemData.nDouble_Coin+"/"+m_tagBornAwardItemData.nDouble_Coin);    //双倍币
			GUILayout.Button("2个币  "+m_tagGetAwardItemData.nTwo_Coin+"/"+m_tagBornAwardItemData.nTwo_Coin);       //2个币
			GUILayout.Button("4个币  "+m_tagGetAwardItemData.nFour_Coin+"/"+m_tagBornAwardItemData.nFour_Coin);       //4个币
			GUILayout.Button("6个币  "+m_tagGetAwardItemData.nSix_Coin+"/"+m_tagBornAwardItemData.nSix_Coin);        //6个币
			GUILayout.Button("12个币  "+m_tagGetAwardItemData.nTwelve_Coin+"/"+m_tagBornAwardItemData.nTwelve_Coin);    //12个币
			GUILayout.Button("20币箱  "+m_tagGetAwardItemData.nTwenty_Coin_Box+"/"+m_tagBornAwardItemData.nTwenty_Coin_Box);  //20币箱
			GUILayout.Button("30币箱  "+m_tagGetAwardItemData.nThirty_Coin_Box+"/"+m_tagBornAwardItemData.nThirty_Coin_Box);  //30个币箱
			GUILayout.Button("推币器  "+m_tagGetAwardItemData.nBonus+"/"+m_tagBornAwardItemData.nBonus);     //推币器
			GUILayout.Button("彩金50  "+m_tagGetAwardItemData.nBonus50+"/"+m_tagBornAwardItemData.nBonus50 );    //彩金50
			GUILayout.Button("彩金100 "+m_tagGetAwardItemData.nBonus100+"/"+m_tagBornAwardItemData.nBonus100);   //彩金100
			GUILayout.EndArea();

			GUILayout.BeginArea(new Rect(600, 20, 140, 940));
			GUILayout.Button("强化物品统计");   //强化物品统计
			GUILayout.Button("子弹类型 "+m_eActiveCoinItemType);     //当前激活子弹的类型
			// Booleans print as True or False through string concatenation.
			GUILayout.Button("草莓     "+m_tagExchangeCoinItemData.bStrawberry);    //草莓
			GUILayout.Button("熊掌     "+m_tagExchangeCoinItemData.bFootball);     //熊掌
			GUILayout.Button("猪头       "+m_tagExchangeCoinItemData.bJiong);       //猪头
			GUILayout.Button("五角星   "+m_tagExchangeCoinItemData.bFivePointedStar);    //五角星	
			GUILayout.Button("向日葵   "+m_tagExchangeCoinItemData.bSunflower);      //向日葵
			GUILayout.Button("蘑菇     "+m_tagExchangeCoinItemData.bSkeleton);    //蘑菇
			GUILayout.Button("爱心     "+m_tagExchangeCoinItemData.bLove);   //爱心
			GUILayout.Button("橙子     "+m_tagExchangeCoinItemData.bSun);     //橙子
			GUILayout.Button("四叶草   "+m_tagExchangeCoinItemData.bClover);     //四叶草 			
			GUILayout.Button("闪电币LV "+m_tagIntensifyItemData.nLightning_Coin_Lv); //闪电币强化等级
			GUILayout.Button("毒液币LV "+m_tagIntensifyItemData.nVenom_Coin_Lv);        //毒液币强化等级
			GUILayout.Button("火焰币LV "+m_tagIntensifyItemData.nFire_Coin_Lv);         //火焰币强化等级
			GUILayout.Button("守护币LV "+m_tagIntensifyItemData.nDeath_Coin_Lv);        //守护币强化等级
			GUILayout.Button("双倍币LV "+m_tagIntensifyItemData.nDouble_Coin_Lv);       //双倍币强化等级
			// Indexes the summon array by casting each enum value; all three entries exist because
			// the array is sized from Max_SummonNPC.
			GUILayout.Button("菠萝   "+m_tagSummonNPCData[(int)SummonNPCType.Sika]);   //菠萝:梦露
			GUILayout.Button("紫茉莉     "+m_tagSummonNPCData[(int)SummonNPCType.Buffalo]);    //紫茉莉：黄峰
			GUILayout.Button("仙人球     "+m_tagSummonNPCData[(int)SummonNPCType.Rhinoceros]);    //仙人球：犀牛
			GUILayout.EndArea();

			GUILayout.BeginArea(new Rect(460, 20, 160, 940));
			GUILayout.Button("成就统计"); 
			// Reads achievement slots 0 through 11 by fixed index, so the achievement list must
			// hold at least twelve entries or these rows throw.
			GUILayout.Button("穷光蛋    "+AchievementDataFile.GetData()[0].nCurCount+"/"+AchievementDataFile.GetData()[0].nMaxCount+"/"+AchievementDataFile.GetData()[0].eState);      //玩家升级
			GUILayout.Button("金币爱好者"+AchievementDataFile.GetData()[1].nCurCount+"/"+AchievementDataFile.GetData()[1].nMaxCount+"/"+AchievementDataFile.GetData()[1].eState);   //游戏中道具兑换
			GUILayout.Button("火力全开  "+AchievementDataFile.GetData()[2].nCurCount+"/"+AchievementDataFile.GetData()[2].nMaxCount+"/"+AchievementDataFile.GetData()[2].eState);       //玩家升级到目标级
			GUILayout.Button("闪电侠    "+AchievementDataFile.GetData()[3].nCurCount+"/"+AchievementDataFile.GetData()[3].nMaxCount+"/"+AchievementDataFile.GetData()[3].eState);       //使用闪电币通关
			GUILayout.Button("巨毒之刺  "+AchievementDataFile.GetData()[4].nCurCount+"/"+AchievementDataFile.GetData()[4].nMaxCount+"/"+AchievementDataFile.GetData()[4].eState);       //使用毒液币通关
			GUILayout.Button("烈焰焚身  "+AchievementDataFile.GetData()[5].nCurCount+"/"+AchievementDataFile.GetData()[5].nMaxCount+"/"+AchievementDataFile.GetData()[5].eState);       //使用火焰币通关
			GUILayout.Button("守护使者  "+AchievementDataFile.GetData()[6].nCurCount+"/"+AchievementDataFile.GetData()[6].nMaxCount+"/"+AchievementDataFile.GetData()[6].eState);       //使用守护币通关
			GUILayout.Button("财神爷    "+AchievementDataFile.GetData()[7].nCurCount+"/"+AchievementDataFile.GetData()[7].nMaxCount+"/"+AchievementDataFile.GetData()[7].eState);       //使用双倍币通关
			GUILayout.Button("道具达人  "+AchievementDataFile.GetData()[8].nCurCount+"/"+AchievementDataFile.GetData()[8].nMaxCount+"/"+AchievementDataFile.GetData()[8].eState);       //通关中获取10个道具奖
			GUILayout.Button("顶级王者  "+AchievementDataFile.GetData()[9].nCurCount+"/"+AchievementDataFile.GetData()[9].nMaxCount+"/"+AchievementDataFile.GetData()[9].eState);       //通关中获取做王者道具奖
			GUILayout.Button("部落守卫  "+AchievementDataFile.GetData()[10].nCurCount+"/"+AchievementDataFile.GetData()[10].nMaxCount+"/"+AchievementDataFile.GetData()[10].eState);       //通关中获取守卫道具奖
			GUILayout.Button("分享达人  "+AchievementDataFile.GetData()[11].nCurCount+"/"+AchievementDataFile.GetData()[11].nMaxCount+"/"+AchievementDataFile.GetData()[11].eState);       //100多个道具奖
			GUILayout.EndArea();
		}

	}
	/// <summary>
	/// Chooses the spawned or obtained tally and forwards the same flag, so the private overload
	/// can decide which achievement counters to advance.
	/// </summary>
	public static void  AddAwardItem(Coin.ItemType eAwardType,bool bIsBornItem)
	{
		if(bIsBornItem)   //是否出生的物品
		{
			AddAwardItem(eAwardType,ref m_tagBornAwardItemData,bIsBornItem);
		}
		else
		{
			AddAwardItem(eAwardType,ref m_tagGetAwardItemData,bIsBornItem);
		}
	}

	/// <summary>
	/// tagAwardItemData is passed by ref so the increment reaches the static struct; without ref
	/// only a copy would change.
	/// </summary>
	private static void AddAwardItem(Coin.ItemType eAwardType,ref  AwardItemData tagAwardItemData,bool bIsBornItem)   //累加道具物件时对成就的更新
	{
		// The range tests rely on Coin.ItemType declaring Jewel_Green through Cactus_Red
		// contiguously, with each colour family in Green to Red order. An obtained item in that
		// range advances one achievement counter.
		if(bIsBornItem == false)    //当前获得的金币道具
		{
			if(eAwardType  >=Coin.ItemType.Jewel_Green && eAwardType <=Coin.ItemType.Cactus_Red)
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.GetNpcItem150Times].nCurCount++ ;   //成就的更新：通关中获取10个道具奖
			}
		}
		else  //出生或者可以出生的个数
		{
			// A spawned item in the same range advances two shared counters plus one counter for
			// its family. For example, a spawned Peach_Blue advances Killed500NPCs, Killed1000NPCs
			// and Killed250CalaLily, then nPeach_Blue in the switch below.
			if(eAwardType  >=Coin.ItemType.Jewel_Green && eAwardType <=Coin.ItemType.Cactus_Red)
			{
			AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed500NPCs].nCurCount++ ;   //成就的更新：累计获得100个任意奖励
			AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed1000NPCs].nCurCount++ ;   //通关中获取100个30币箱道具奖
			
			if(eAwardType >= Coin.ItemType.Jewel_Green &&eAwardType<= Coin.ItemType.Jewel_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed10Cabbages].nCurCount++ ;   //通关中获取王者道具奖
			}
			else if(eAwardType >= Coin.ItemType.Rabbit_Ear_Green &&eAwardType<= Coin.ItemType.Rabbit_Ear_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed50Clovers].nCurCount++ ;   //通关中获取青蛙王者道具奖
			}
			else if(eAwardType >= Coin.ItemType.Glasses_Green &&eAwardType<= Coin.ItemType.Glasses_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed150Mushrooms].nCurCount++ ;   //通关中获取西兰花王者道具奖
			}
			else if(eAwardType >= Coin.ItemType.Tortoise_Shell_Green &&eAwardType<= Coin.ItemType.Tortoise_Shell_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed200Radishis].nCurCount++ ;   //通关中获取白萝卜王者道具奖
			}
			else if(eAwardType >= Coin.ItemType.Peach_Green &&eAwardType<= Coin.ItemType.Peach_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed250CalaLily].nCurCount++ ;   //通关中获取桃子王者道具奖
			}
			else if(eAwardType >= Coin.ItemType.Crown_Green &&eAwardType<= Coin.ItemType.Crown_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed300Corpses].nCurCount++ ;   //通关中获取康乃馨王者道具奖
			}
			else if(eAwardType >= Coin.ItemType.Ananas_Green &&eAwardType<= Coin.ItemType.Ananas_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed200Ananas].nCurCount++ ;   //通关中获取菠萝王者道具奖
			}
			else if(eAwardType >= Coin.ItemType.Jasmine_Green &&eAwardType<= Coin.ItemType.Jasmine_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed250Jasmines].nCurCount++ ;   //通关中获取金蝉王者道具奖
			}
			else if(eAwardType >= Coin.ItemType.Cactus_Green &&eAwardType<= Coin.ItemType.Cactus_Red )
			{
				AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.Killed300Catuses].nCurCount++ ;   //通关中获取蘑菇王者道具奖
				}
			}
		}
		// The tally increment runs for both spawned and obtained items. Item types without a case
		// leave the tally unchanged, though the achievement step above has already run.
		switch(eAwardType)
		{
		case Coin.ItemType.Base_Coin:  //单个金币
			tagAwardItemData.nBase_Coin++;
			break;
		case Coin.ItemType.Jewel_Green:   //绿宝石
			tagAwardItemData.nJewel_Green++;
			break;
		case Coin.ItemType.Jewel_Bule:    //蓝宝石
			tagAwardItemData.nJewel_Bule++;
			break;
		case Coin.ItemType.Jewel_Red:     //红宝石
			tagAwardItemData.nJewel_Red++;
			break;
		case Coin.ItemType.Rabbit_Ear_Green:   //绿兔耳
			tagAwardItemData.nRabbit_Ear_Green++;
			break;
		case Coin.ItemType.Rabbit_Ear_Bule:   //蓝兔耳
			tagAwardItemData.nRabbit_Ear_Bule++;
			break;
		case Coin.ItemType.Rabbit_Ear_Red:     //红兔耳
			tagAwardItemData.nRabbit_Ear_Red++;
			break;
		case Coin.ItemType.Glasses_Green:
			tagAwardItemData.nGlasses_Green++;
			break;
		case Coin.ItemType.Glasses_Bule:
			tagAwardItemData.nGlasses_Bule++;
			break;
		case Coin.ItemType.Glasses_Red:
			tagAwardItemData.nGlasses_Red++;
			break;
		case Coin.ItemType.Tortoise_Shell_Green:   //白萝卜绿
			tagAwardItemData.nTortoise_Shell_Green++;
			break;
		case Coin.ItemType.Tortoise_Shell_Bule:   //白萝卜蓝
			tagAwardItemData.nTortoise_Shell_Bule++;
			break;
		case Coin.ItemType.Tortoise_Shell_Red:  //白萝卜红
			tagAwardItemData.nTortoise_Shell_Red++;
			break;
		case Coin.ItemType.Peach_Green:    //桃子绿
			tagAwardItemData.nPeach_Green++;
			break;
		case Coin.ItemType.Peach_Blue:    //桃子蓝
			tagAwardItemData.nPeach_Blue++;
			break;
		case Coin.ItemType.Peach_Red:     //桃子红
			tagAwardItemData.nPeach_Red++;
			break;
		case Coin.ItemType.Crown_Green:   //皇冠绿
			tagAwardItemData.nCrown_Green++;
			break;
		case Coin.ItemType.Crown_Blue:    //皇冠蓝
			tagAwardItemData.nCrown_Blue++;
			break;
		case Coin.ItemType.Crown_Red:     //皇冠红
			tagAwardItemData.nCrown_Red++;
			break;
		case Coin.ItemType.Ananas_Green:   //菠萝绿
			tagAwardItemData.nAnanas_Green++;
			break;
		case Coin.ItemType.Ananas_Blue:   //菠萝蓝
			tagAwardItemData.nAnanas_Blue++;
			break;
		case Coin.ItemType.Ananas_Red:    //菠萝红
			tagAwardItemData.nAnanas_Red++;
			break;
		case Coin.ItemType.Jasmine_Green:   //茉莉绿
			tagAwardItemData.nJasmine_Green++;
			break;
		case Coin.ItemType.Jasmine_Blue:    //茉莉蓝
			tagAwardItemData.nJasmine_Blue++;
			break;
		case Coin.ItemType.Jasmine_Red:    //茉莉红
			tagAwardItemData.nJasmine_Red++;
			break;
		case Coin.ItemType.Cactus_Green:    //仙人掌绿
			tagAwardItemData.nCactus_Green++;
			break;
		case Coin.ItemType.Cactus_Blue:    //仙人掌蓝
			tagAwardItemData.nCactus_Blue++;
			break;
		case Coin.ItemType.Cactus_Red:   //仙人掌红
			tagAwardItemData.nCactus_Red++;
			break;
		case Coin.ItemType.Lightning_Coin:  //闪电币
			tagAwardItemData.nLightning_Coin++;
			// The five special coin types advance their own achievement counter only when
			// obtained, never when spawned.
			if(bIsBornItem == false)  AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.GetLinghtingCoin1Time].nCurCount++ ;   //成就的更新：获取闪电币并过关
			break;
		case Coin.ItemType.Venom_Coin:  //毒液币
			tagAwardItemData.nVenom_Coin++;
			if(bIsBornItem == false)  AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.GetVenomCoin10Times].nCurCount++ ;   //成就的更新：获取毒液币并过关
			break;
		case Coin.ItemType.Fire_Coin:  //火焰币
			tagAwardItemData.nFire_Coin++;
			if(bIsBornItem == false)  AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.GetFireCoin20Times].nCurCount++ ;   //成就的更新：获取火焰币并过关
			break;
		case Coin.ItemType.Death_Coin:  //守护币
			tagAwardItemData.nDeath_Coin++;
			if(bIsBornItem == false)  AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.GetDeathCoin30Times].nCurCount++ ;   //成就的更新：获取守护币并过关
			break;
		case Coin.ItemType.Double_Coin:  //双倍币
			tagAwardItemData.nDouble_Coin++;
			if(bIsBornItem == false)  AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.GetDoubleCoin40Times].nCurCount++ ;   //成就的更新：获取双倍币并过关
			break;
		case Coin.ItemType.Two_Coin:  //加两个币
			tagAwardItemData.nTwo_Coin++;
			break;
		case Coin.ItemType.Four_Coin:  //加四个币
			tagAwardItemData.nFour_Coin++;
			break;
		case Coin.ItemType.Six_Coin:  //加六个币
			tagAwardItemData.nSix_Coin++;
			break;
		case Coin.ItemType.Twelve_Coin:  //加十二个币
			tagAwardItemData.nTwelve_Coin++;
			break;
		case Coin.ItemType.Twenty_Coin_Box:  //加20个币的盒子
			tagAwardItemData.nTwenty_Coin_Box++;
			break;
		case Coin.ItemType.Thirty_Coin_Box:  //加30个币的盒子
			tagAwardItemData.nThirty_Coin_Box++;
			break;
		case Coin.ItemType.Bonus:  //加Bonus
			tagAwardItemData.nBonus++;
			break;
		case Coin.ItemType.LuckPool_50:  //加50点奖池数
			tagAwardItemData.nBonus50++;
			break;
		case Coin.ItemType.LuckPool_100:  //加100点奖池数
			tagAwardItemData.nBonus100++;
			break;
		}
	}
	/// <summary>
	///查询对应的类型是否满足兑换数量,并做出相应的处理
	/// </summary>
	/// <returns><c>true</c>, if all items are sufficient or were added, <c>false</c> otherwise.</returns>
	/// <param name="eAwardTypeList">Award type list.</param>
	/// <param name="nAddNum">n add number.</param>
	/// <param name="bIsRead">If set to <c>true</c> is read.</param>
	public static  bool ErgodicItems(Coin.ItemType[] eAwardTypeList,int nAddNum,bool bIsRead)
	{
		int nCurNum ;
		bool bRes = true ;
		for(int i =0;i<eAwardTypeList.Length;i++)
		{
			// The out value nCurNum is not needed here; only the success flag matters.
			if(AddAwardItemEx(eAwardTypeList[i],ref m_tagGetAwardItemData,nAddNum,bIsRead,out nCurNum) == false)
			{//查询时，立刻返回
				if(bIsRead)  
				{
					bRes =false ;
					return bRes ;
				}
				Debug.LogError("ErgodicItems:数量不足：eAwardTypeList["+i+"] ItemType = "+eAwardTypeList[i]);  //消耗时报警
			}
		}  
		return bRes;
	}
	/// <summary>
	///查询对应的类型是否满足兑换数量,并做出相应的处理(电脑玩家使用这个方法，如果不是，则报错)
	/// </summary>
	/// <returns><c>true</c>, if all items are sufficient or were added, <c>false</c> otherwise.</returns>
	/// <param name="eAwardTypeList">Award type list.</param>
	/// <param name="nAddNum">n add number.</param>
	/// <param name="bIsRead">If set to <c>true</c> is read.</param>
	/// <param name="Numbers">Current numbers.</param>
	public static  bool ErgodicItemsEx(Coin.ItemType[] eAwardTypeList,int nAddNum, bool bIsRead,ref int[] Numbers)
	{
		int nCurNum  ;
		bool bRes = true ;
		for(int i =0;i<eAwardTypeList.Length;i++)
		{
			if(AddAwardItemEx(eAwardTypeList[i],ref m_tagGetAwardItemData,nAddNum,bIsRead,out nCurNum) == false)
			{
				if(bIsRead)  
				{
					bRes =false ;
				}
				else
				{
					Debug.LogError("ErgodicItems:数量不足：eAwardTypeList["+i+"] ItemType = "+eAwardTypeList[i]);  //消耗时报警
				}
			}
			// Written even on failure, so callers get the count that fell short in read mode.
			Numbers[i] = nCurNum;
		}
		return bRes;
	}

	/// <summary>
	/// Routes one item type to its counter in tagAwardItemData through DisposeData. Types with no case here
	/// return false with nCurNum -1.
	/// </summary>
	private static bool AddAwardItemEx(Coin.ItemType eAwardType,ref  AwardItemData tagAwardItemData,int nAddNum, bool bIsRead,out int nCurNum)
	{
		bool bRes = false ;
		nCurNum = -1 ;
		// nCurNum is read after DisposeData, so in add mode it is the value after adding, and in
		// read mode the untouched stock.
		switch(eAwardType)
		{
		case Coin.ItemType.Base_Coin:  //单个金币
			bRes = DisposeData(ref tagAwardItemData.nBase_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nBase_Coin ;
			break;
		case Coin.ItemType.Jewel_Green:   //绿宝石
			bRes = DisposeData(ref tagAwardItemData.nJewel_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nJewel_Green ;
			break;
		case Coin.ItemType.Jewel_Bule:    //蓝宝石
			bRes = DisposeData(ref tagAwardItemData.nJewel_Bule,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nJewel_Bule ;
			break;
		case Coin.ItemType.Jewel_Red:     //红宝石
			bRes = DisposeData(ref tagAwardItemData.nJewel_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nJewel_Red ;
			break;
		case Coin.ItemType.Rabbit_Ear_Green:   //绿兔耳
			bRes = DisposeData(ref tagAwardItemData.nRabbit_Ear_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nRabbit_Ear_Green ;
			break;
		case Coin.ItemType.Rabbit_Ear_Bule:   //蓝兔耳
			bRes = DisposeData(ref tagAwardItemData.nRabbit_Ear_Bule,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nRabbit_Ear_Bule ;
			break;
		case Coin.ItemType.Rabbit_Ear_Red:     //红兔耳
			bRes = DisposeData(ref tagAwardItemData.nRabbit_Ear_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nRabbit_Ear_Red ;
			break;
		case Coin.ItemType.Glasses_Green:
			bRes = DisposeData(ref tagAwardItemData.nGlasses_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nGlasses_Green ;
			break;
		case Coin.ItemType.Glasses_Bule:
			bRes = DisposeData(ref tagAwardItemData.nGlasses_Bule,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nGlasses_Bule ;
			break;
		case Coin.ItemType.Glasses_Red:
			bRes = DisposeData(ref tagAwardItemData.nGlasses_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nGlasses_Red ;
			break;
		case Coin.ItemType.Tortoise_Shell_Green:   //白萝卜绿
			bRes = DisposeData(ref tagAwardItemData.nTortoise_Shell_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nTortoise_Shell_Green ;
			break;
		case Coin.ItemType.Tortoise_Shell_Bule:   //白萝卜蓝
			bRes = DisposeData(ref tagAwardItemData.nTortoise_Shell_Bule,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nTortoise_Shell_Bule ;
			break;
		case Coin.ItemType.Tortoise_Shell_Red:  //白萝卜红
			bRes = DisposeData(ref tagAwardItemData.nTortoise_Shell_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nTortoise_Shell_Red ;
			break;
		case Coin.ItemType.Peach_Green:    //桃子绿
			bRes = DisposeData(ref tagAwardItemData.nPeach_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nPeach_Green ;
			break;
		case Coin.ItemType.Peach_Blue:    //桃子蓝
			bRes = DisposeData(ref tagAwardItemData.nPeach_Blue,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nPeach_Blue ;
			break;
		case Coin.ItemType.Peach_Red:     //桃子红
			bRes = DisposeData(ref tagAwardItemData.nPeach_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nPeach_Red ;
			break;
		case Coin.ItemType.Crown_Green:   //皇冠绿
			bRes = DisposeData(ref tagAwardItemData.nCrown_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nCrown_Green ;
			break;
		case Coin.ItemType.Crown_Blue:    //皇冠蓝
			bRes = DisposeData(ref tagAwardItemData.nCrown_Blue,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nCrown_Blue ;
			break;
		case Coin.ItemType.Crown_Red:     //皇冠红
			bRes = DisposeData(ref tagAwardItemData.nCrown_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nCrown_Red ;
			break;
		case Coin.ItemType.Ananas_Green:
			bRes = DisposeData(ref tagAwardItemData.nAnanas_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nAnanas_Green ;
			break;
		case Coin.ItemType.Ananas_Blue:
			bRes = DisposeData(ref tagAwardItemData.nAnanas_Blue,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nAnanas_Blue ;
			break;
		case Coin.ItemType.Ananas_Red:
			bRes = DisposeData(ref tagAwardItemData.nAnanas_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nAnanas_Red ;
			break;
		case Coin.ItemType.Jasmine_Green:
			bRes = DisposeData(ref tagAwardItemData.nJasmine_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nJasmine_Green ;
			break;
		case Coin.ItemType.Jasmine_Blue:
			bRes = DisposeData(ref tagAwardItemData.nJasmine_Blue,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nJasmine_Blue ;
			break;
		case Coin.ItemType.Jasmine_Red:
			bRes = DisposeData(ref tagAwardItemData.nJasmine_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nJasmine_Red ;
			break;
		case Coin.ItemType.Cactus_Green:
			bRes = DisposeData(ref tagAwardItemData.nCactus_Green,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nCactus_Green ;
			break;
		case Coin.ItemType.Cactus_Blue:
			bRes = DisposeData(ref tagAwardItemData.nCactus_Blue,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nCactus_Blue ;
			break;
		case Coin.ItemType.Cactus_Red:
			bRes = DisposeData(ref tagAwardItemData.nCactus_Red,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nCactus_Red ;
			break;
		case Coin.ItemType.Lightning_Coin:  //闪电币
			bRes = DisposeData(ref tagAwardItemData.nLightning_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nLightning_Coin ;
			break;
		case Coin.ItemType.Venom_Coin:  //毒液币
			bRes = DisposeData(ref tagAwardItemData.nVenom_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nVenom_Coin ;
			break;
		case Coin.ItemType.Fire_Coin:  //火焰币
			bRes = DisposeData(ref tagAwardItemData.nFire_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nFire_Coin ; 
			break;
		case Coin.ItemType.Death_Coin:  //守护币
			bRes = DisposeData(ref tagAwardItemData.nDeath_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nDeath_Coin ;
			break;
		case Coin.ItemType.Double_Coin:  //双倍币
			bRes = DisposeData(ref tagAwardItemData.nDouble_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nDouble_Coin ;
			break;
		case Coin.ItemType.Two_Coin:  //加两个币
			bRes = DisposeData(ref tagAwardItemData.nTwo_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nTwo_Coin ;
			break;
		case Coin.ItemType.Four_Coin:  //加四个币
			bRes = DisposeData(ref tagAwardItemData.nFour_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nFour_Coin ;
			break;
		case Coin.ItemType.Six_Coin:  //加六个币
			bRes = DisposeData(ref tagAwardItemData.nSix_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nSix_Coin ;
			break;
		case Coin.ItemType.Twelve_Coin:  //加十二个币
			bRes = DisposeData(ref tagAwardItemData.nTwelve_Coin,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nTwelve_Coin ;
			break;
		case Coin.ItemType.Twenty_Coin_Box:  //加20个币的盒子
			bRes = DisposeData(ref tagAwardItemData.nTwenty_Coin_Box,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nTwenty_Coin_Box ;
			break;
		case Coin.ItemType.Thirty_Coin_Box:  //加30个币的盒子
			bRes = DisposeData(ref tagAwardItemData.nThirty_Coin_Box,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nThirty_Coin_Box ;
			break;
		case Coin.ItemType.Bonus:  //加Bonus
			bRes = DisposeData(ref tagAwardItemData.nBonus,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nBonus ;
			break;
		case Coin.ItemType.LuckPool_50:  //加50点奖池数
			bRes = DisposeData(ref tagAwardItemData.nBonus50,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nBonus50 ;
			break;
		case Coin.ItemType.LuckPool_100:  //加100点奖池数
			bRes = DisposeData(ref tagAwardItemData.nBonus100,nAddNum,bIsRead);
			nCurNum = tagAwardItemData.nBonus100 ;
			break;
		}
		return bRes ;
	}

	/// <summary>
	/// In read mode it only compares, and an exact match passes: 4 in stock against 4 requested
	/// returns true with no change. In add mode it adds nAddNum and returns true every time, with
	/// no overflow or negative check.
	/// </summary>
	private static bool  DisposeData(ref int nData ,int nAddNum,bool bIsRead)
	{
		if(bIsRead)
		{
			if(nData>=nAddNum)  
			{
				return true;
			}
			else  return false ;
		}
		else
			nData+=nAddNum ;
		return true ;
	}
	/// <summary>
	/// Returns the stored flag; Init clears these, and they stay false at start because bool arrays
	/// default to false.
	/// </summary>
	public static bool  IsSummonNPCOpen(SummonNPCType eNPCType)
	{
		return m_tagSummonNPCData[(int)eNPCType];
	}
	/// <summary>
	/// Casting Max_SummonNPC or any out-of-range value here indexes past the array and throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static void  SetSummonNPCOpen(SummonNPCType eNPCType,bool bOpen)
	{
		m_tagSummonNPCData[(int)eNPCType] = bOpen ;
	}
	//发射前检查所选之是否可用，并且检查是否是激活状态
	public static bool  IsCoinCanBeUsed(CoinItemType eType,out bool bIsActive)
	{
		bool bRes = false;
		if(m_eActiveCoinItemType == eType)
		{
			bIsActive =true;
		}
		else
			bIsActive =false;
		switch(eType)
		{
		case CoinItemType.BaseCoin:   //金币
			return true ;
		case CoinItemType.Strawberry:   //草莓
			bRes = m_tagExchangeCoinItemData.bStrawberry;
			break;
		case CoinItemType.Football:     //熊掌
			bRes = m_tagExchangeCoinItemData.bFootball;
			break;
		case CoinItemType.Jiong:   //猪头
			bRes = m_tagExchangeCoinItemData.bJiong;
			break;
		case CoinItemType.FivePointedStar:   //五角星
			bRes = m_tagExchangeCoinItemData.bFivePointedStar;
			break;
		case CoinItemType.Sunflower:  //向日葵
			bRes = m_tagExchangeCoinItemData.bSunflower;
			break;
		case CoinItemType.Skeleton:   //骨头
			bRes = m_tagExchangeCoinItemData.bSkeleton;
			break;
		case CoinItemType.Love:    //爱心
			bRes = m_tagExchangeCoinItemData.bLove;
			break;
		case CoinItemType.Sun:      //橙子
			bRes = m_tagExchangeCoinItemData.bSun;
			break;
		case CoinItemType.Clover:      //四叶草
			bRes = m_tagExchangeCoinItemData.bClover;
			break;
		}
		return bRes;
	}

	/// <summary>
	/// The IntensifyAllCoin achievement counter goes up on every call, including BaseCoin and calls
	/// that pass false, before the flag is set.
	/// </summary>
	public static void  SetCoinUsed(CoinItemType eType,bool bUse)
	{
		AchievementDataFile.GetData()[(int)AchievementDataFile.AchievementType.IntensifyAllCoin].nCurCount++ ;   //成就的更新：游戏中道具兑换
		switch(eType)
		{
		case CoinItemType.BaseCoin:   //金币
			break;
		case CoinItemType.Strawberry:   //草莓
			m_tagExchangeCoinItemData.bStrawberry = bUse;
			break;
		case CoinItemType.Football:     //熊掌
			m_tagExchangeCoinItemData.bFootball = bUse;
			break;
		case CoinItemType.Jiong:   //猪头
			m_tagExchangeCoinItemData.bJiong = bUse;
			break;
		case CoinItemType.FivePointedStar:   //五角星
			m_tagExchangeCoinItemData.bFivePointedStar = bUse;
			break;
		case CoinItemType.Sunflower:  //向日葵
			m_tagExchangeCoinItemData.bSunflower = bUse;
			break;
		case CoinItemType.Skeleton:   //骨头
			m_tagExchangeCoinItemData.bSkeleton = bUse;
			break;
		case CoinItemType.Love:    //爱心
			m_tagExchangeCoinItemData.bLove = bUse;
			break;
		case CoinItemType.Sun:      //橙子
			m_tagExchangeCoinItemData.bSun = bUse;
			break;
		case CoinItemType.Clover:      //四叶草
			m_tagExchangeCoinItemData.bClover = bUse;
			break;
		}
	}
	//检查兑换出来的子弹是否可以强化,并且返回当前强化等级
	public static bool  IsItemCanUpgrad(Coin.ItemType eType,out int nCurLevel )
	{
		bool bRes = false ;
		nCurLevel = -1 ;
		switch(eType)
		{
		case Coin.ItemType.Venom_Coin:  //毒液币
			nCurLevel = m_tagIntensifyItemData.nVenom_Coin_Lv ;
			break;
		case Coin.ItemType.Lightning_Coin:  //闪电币
			nCurLevel = m_tagIntensifyItemData.nLightning_Coin_Lv  ;
			break;
		case Coin.ItemType.Fire_Coin:  //火焰币
			nCurLevel = m_tagIntensifyItemData.nFire_Coin_Lv  ;
			break;
		case Coin.ItemType.Death_Coin:  //守护币
			nCurLevel = m_tagIntensifyItemData.nDeath_Coin_Lv ;
			break;	
		case Coin.ItemType.Double_Coin:  //双倍币
			nCurLevel = m_tagIntensifyItemData.nDouble_Coin_Lv ;
			break;
		}

		if(nCurLevel >= MAX_ITEM_LEVEL)
		{
			bRes = false ;   //不可强化
		}
		else
			bRes = true ;		//可以强化
		return bRes;
	}   
	//改变相应道具的等级
	public static void  SetItemCanUpgrad(Coin.ItemType eType,int nLevel)
	{
		switch(eType)
		{
		case Coin.ItemType.Venom_Coin:  //毒液币
			m_tagIntensifyItemData.nVenom_Coin_Lv = nLevel ;
			break;
		case Coin.ItemType.Lightning_Coin:  //闪电币
			m_tagIntensifyItemData.nLightning_Coin_Lv = nLevel ;
			break;
		case Coin.ItemType.Fire_Coin:  //火焰币
			m_tagIntensifyItemData.nFire_Coin_Lv = nLevel ;
			break;
		case Coin.ItemType.Death_Coin:  //守护币
			m_tagIntensifyItemData.nDeath_Coin_Lv = nLevel ;
			break;	
		case Coin.ItemType.Double_Coin:  //双倍币
			m_tagIntensifyItemData.nDouble_Coin_Lv = nLevel ;
			break;
		}
	}
}
