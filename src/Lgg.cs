/*
 * Loads the game's display strings into one static array and picks the prefix that
 * language-specific UI sprite names use. The first Awake reads a language code from the second
 * line of the languageType asset. That code selects one of three text assets, sets the static
 * language type and sets the sprite prefix. Read then copies that asset's lines into LggA by
 * index. If there is no matching asset, or it has too few lines, InitData fills LggA with built-in
 * Chinese text instead. The static helpers then rename NGUI sprites and image buttons with the
 * chosen prefix.
 */
using UnityEngine;
using System;

/// <summary>
/// Everything other code reads is static, so one loaded instance serves the whole app. The instance
/// fields only feed the first Awake.
/// </summary>
public class Lgg : MonoBehaviour {
	/// <summary>
	/// Text asset whose second line ("CN_", "UK_" or "JP_") selects the language. It must have at
	/// least two lines, or Awake throws when it indexes element 1.
	/// </summary>
	public TextAsset languageType;
	/// <summary>
	/// Per-language string tables, one entry per line: line i (counted from 0) becomes LggA[i],
	/// which is the text for the LggID with value i.
	/// </summary>
	public TextAsset uk;
	public TextAsset jp;
	public TextAsset ch;
	
	/// <summary>
	/// Stored in s_LanguageType. The "CN_" code maps to CN even though the asset field for it is
	/// named ch.
	/// </summary>
	public enum LanguageType
	{
		UK,
		JP,
		CN,
	}

	/// <summary>
	/// Whichever of uk, jp or ch matched the code, or null when nothing matched. Read treats null
	/// as "no data".
	/// </summary>
	private TextAsset languageData;
	/// <summary>
	/// Latches after the first Awake for the rest of the process. Later Lgg instances skip loading
	/// entirely, and their own asset fields are never looked at.
	/// </summary>
	private static bool s_bInit = false;
	/// <summary>
	/// Prepended to sprite names by setSprite and setImageButton. It is null for Chinese, and
	/// concatenating null leaves a name unchanged, so Chinese sprites keep their plain names.
	/// </summary>
	public static string ui_prefix;

	/// <summary>
	/// Each member's numeric value is the index of its text in LggA and the line number of its text
	/// in the language files, counting from 0. Inserting or reordering members shifts every later
	/// index, so each data file and InitData must change in step.
	/// </summary>
	public enum LggID
	{
		net_msg_login_error_unkown, 
		net_msg_sever_link_error,
		net_msg_password_error,
		net_msg_login_expire,
		mm_ui_account_lable,
		mm_ui_nike_lable,
		mm_ui_level_lable,
		mm_ui_coin_count_lable,
		gm_ugp_p1_tishi_Lable,
		gm_ugp_p1_dialogue_Lable,
		gm_ugp_p2_dialogue_Lable,
		gm_ugp_p3_dialogue1_Lable,
		gm_ugp_p3_dialogue2_Lable,
		gm_ugp_p3_dialogue3_Lable,
		gm_ugp_p4_dialogue1_Lable,
		gm_ugp_p4_dialogue2_Lable,
		gm_ugp_p5_dialogue1_Lable,
		gm_ugp_p5_dialogue2_Lable,
		gm_ugp_p6_dialogue1_Lable,
		gm_ugp_p7_dialogue1_Lable,
		gm_ugp_p7_dialogue2_Lable,
		gm_ugp_p8_dialogue1_Lable,
		gm_ugp_p8_dialogue2_Lable,
		gm_ugp_p9_dialogue1_Lable,
		chll_mychll_his_kill,
		chll_mychll_my_kill,
		gm_chll_net_msg_get_coin,
		gm_chll_net_msg_unknow_err,
		gm_chll_net_msg_err_chll,
		gm_chll_net_msg_disconnect,
		gm_chll_net_msg_no_list_data,
		gm_chll_net_msg_err_just_one_time,
		gm_chll_net_msg_err_rest,
		gm_chll_net_msg_err_is_owner,
		gm_chll_net_msg_err_time_1,
		gm_chll_net_msg_err_time_2,
		chll_result_msg1,
		chll_result_msg2,
		chll_result_msg3,
		chll_result_msg4,
		chll_result_msg5,
		chll_result_msg6,
		chll_result_msg7,
		chll_result_msg8,
		chll_result_msg9,
		chll_result_msg10,
		chll_result_msg11,
		chll_result_msg12,
		chll_result_msg13,
		net_msg_connect_fail,
		npc_type_cabbage,
		npc_type_clover,
		npc_type_mushroom,
		npc_type_radish,
		npc_type_callalily,
		npc_type_corpse,
		npc_type_anana,
		npc_type_jasmine,
		npc_type_cactus,
		em_dlg_msg1,
		em_dlg_msg2,
		em_dlg_msg3,
		lv_lock_msg1,
		lv_lock_msg2,
		lv_lock_msg3,
		lv_lock_msg_lv1,
		lv_lock_msg_lv2,
		lv_lock_msg_lv3,
		lv_lock_msg_lv4,
		lv_lock_msg_lv5,
		lv_lock_msg_lv6,
		lv_lock_msg_lv7,
		lv_lock_msg_lv8,
		lv_lock_msg_lv9,
		lv_lock_msg_lv10,
		lv_lock_msg_lv11,
		lv_lock_msg_lv12,
		lv_lock_msg_lv13,
		lv_lock_msg_lv14,
		lv_lock_msg_lv15,
		lv_lock_msg_lv16,
		lv_lock_msg_lv17,
		lv_lock_msg_lv18,
		lv_lock_msg_lv19,
		lv_lock_msg_lv20,
		lv_lock_msg_lv21,
		lv_lock_msg_lv22,
		lv_lock_msg_lv23,
		lv_lock_msg_lv24,
		lv_lock_msg_lv25,
		lv_lock_msg_lv26,
		lv_lock_msg_lv27,
		lv_lock_msg_lv28,
		lv_lock_msg_lv29,
		gm_presen_hint_msg,
		gm_person_cabbage,
		gm_person_clover,
		gm_person_mushroom,
		gm_person_radish,
		gm_person_callalily,
		gm_person_corpse,
		gm_person_anana,
		gm_person_jasmine,
		gm_person_cactus,
		gm_person_info_cabbage,
		gm_person_info_clover,
		gm_person_info_mushroom,
		gm_person_info_radish,
		gm_person_info_callalily,
		gm_person_info_corpse,
		gm_person_info_anana,
		gm_person_info_jasmine,
		gm_person_info_cactus,
		gm_ach_msg1,
		gm_ach_msg2,
		gm_ach_msg3,
		gm_ach_msg4,
		gm_ach_process,
		gm_ach_title_pauper,
		gm_ach_title_gold_coins_lovers,
		gm_ach_title_fully_firepower,
		gm_ach_title_flash_man,
		gm_ach_title_toxic_thorn,
		gm_ach_title_flames_burned,
		gm_ach_title_guardian_force,
		gm_ach_title_God_of_wealth,
		gm_ach_title_prop_talents,
		gm_ach_title_top_king,
		gm_ach_title_garden_guardian,
		gm_ach_title_taskaholic,
		gm_ach_title_cabbage_king,
		gm_ach_title_four_leaved_clover,
		gm_ach_title_pick_mushroom,
		gm_ach_title_radish_lovers,
		gm_ach_title_White_love,
		gm_ach_title_Clear_away_obstacles,
		gm_ach_title_Pineapple_freak,
		gm_ach_title_jasmine_protector,
		gm_ach_title_thorn_ball,
		gm_ach_title_planter,
		gm_ach_title_gardener,
		gm_ach_title_sharing_talents,
		gm_ach_mission_pauper,
		gm_ach_mission_gold_coins_lovers,
		gm_ach_mission_fully_firepower,
		gm_ach_mission_flash_man,
		gm_ach_mission_toxic_thorn,
		gm_ach_mission_flames_burned,
		gm_ach_mission_guardian_force,
		gm_ach_mission_God_of_wealth,
		gm_ach_mission_prop_talents,
		gm_ach_mission_top_king,
		gm_ach_mission_garden_guardian,
		gm_ach_mission_taskaholic,
		gm_ach_mission_cabbage_king,
		gm_ach_mission_four_leaved_clover,
		gm_ach_mission_pick_mushroom,
		gm_ach_mission_radish_lovers,
		gm_ach_mission_White_love,
		gm_ach_mission_Clear_away_obstacles,
		gm_ach_mission_Pineapple_freak,
		gm_ach_mission_jasmine_protector,
		gm_ach_mission_thorn_ball,
		gm_ach_mission_planter,
		gm_ach_mission_gardener,
		gm_ach_mission_sharing_talents,
		gm_ach_share_feel_pauper,
		gm_ach_share_feel_gold_coins_lovers,
		gm_ach_share_feel_fully_firepower,
		gm_ach_share_feel_flash_man,
		gm_ach_share_feel_toxic_thorn,
		gm_ach_share_feel_flames_burned,
		gm_ach_share_feel_guardian_force,
		gm_ach_share_feel_God_of_wealth,
		gm_ach_share_feel_prop_talents,
		gm_ach_share_feel_top_king,
		gm_ach_share_feel_garden_guardian,
		gm_ach_share_feel_taskaholic,
		gm_ach_share_feel_cabbage_king,
		gm_ach_share_feel_four_leaved_clover,
		gm_ach_share_feel_pick_mushroom,
		gm_ach_share_feel_radish_lovers,
		gm_ach_share_feel_White_love,
		gm_ach_share_feel_Clear_away_obstacles,
		gm_ach_share_feel_Pineapple_freak,
		gm_ach_share_feel_jasmine_protector,
		gm_ach_share_feel_thorn_ball,
		gm_ach_share_feel_planter,
		gm_ach_share_feel_gardener,
		gm_ach_share_feel_sharing_talents,
		gm_intensify_lock,
		gm_int_coin_title_phoenix,
		gm_int_coin_title_strawberry,
		gm_int_coin_title_paws,
		gm_int_coin_title_pig_head,
		gm_int_coin_title_five_star,
		gm_int_coin_title_sunflower,
		gm_int_coin_title_mushroom,
		gm_int_coin_title_caring,
		gm_int_coin_title_orange,
		gm_int_coin_title_clover,
		gm_int_coin_info_phoenix,
		gm_int_coin_info_strawberry,
		gm_int_coin_info_paws,
		gm_int_coin_info_pig_head,
		gm_int_coin_info_five_star,
		gm_int_coin_info_sunflower,
		gm_int_coin_info_mushroom,
		gm_int_coin_info_caring,
		gm_int_coin_info_orange,
		gm_int_coin_info_clover,
		gm_int_coin_dlg_msg_phoenix,
		gm_int_coin_dlg_msg_strawberry,
		gm_int_coin_dlg_msg_paws,
		gm_int_coin_dlg_msg_pig_head,
		gm_int_coin_dlg_msg_five_star,
		gm_int_coin_dlg_msg_sunflower,
		gm_int_coin_dlg_msg_mushroom,
		gm_int_coin_dlg_msg_caring,
		gm_int_coin_dlg_msg_orange,
		gm_int_coin_dlg_msg_clover,
		gm_int_coin_buy_msg_phoenix,
		gm_int_coin_buy_msg_strawberry,
		gm_int_coin_buy_msg_paws,
		gm_int_coin_buy_msg_pig_head,
		gm_int_coin_buy_msg_five_star,
		gm_int_coin_buy_msg_sunflower,
		gm_int_coin_buy_msg_mushroom,
		gm_int_coin_buy_msg_caring,
		gm_int_coin_buy_msg_orange,
		gm_int_coin_buy_msg_clover,
		gm_int_coin_use_msg_phoenix,
		gm_int_coin_use_msg_strawberry,
		gm_int_coin_use_msg_paws,
		gm_int_coin_use_msg_pig_head,
		gm_int_coin_use_msg_five_star,
		gm_int_coin_use_msg_sunflower,
		gm_int_coin_use_msg_mushroom,
		gm_int_coin_use_msg_caring,
		gm_int_coin_use_msg_orange,
		gm_int_coin_use_msg_clover,
		gm_int_item_title_venom,
		gm_int_item_title_lightning,
		gm_int_item_title_flaming,
		gm_int_item_title_guardian,
		gm_int_item_title_double,
		gm_int_item_info_venom,
		gm_int_item_info_lightning,
		gm_int_item_info_flaming,
		gm_int_item_info_guardian,
		gm_int_item_info_double,
		gm_int_item_dlg_venom,
		gm_int_item_dlg_lightning,
		gm_int_item_dlg_flaming,
		gm_int_item_dlg_guardian,
		gm_int_item_dlg_double,
		gm_int_item_result_venom,
		gm_int_item_result_lightning,
		gm_int_item_result_flaming,
		gm_int_item_result_guardian,
		gm_int_item_result_double,
		gm_int_npc_title_anana,
		gm_int_npc_title_jasmine,
		gm_int_npc_title_cactus,
		gm_int_npc_info_anana,
		gm_int_npc_info_jasmine,
		gm_int_npc_info_cactus,
		gm_int_npc_dlg_anana,
		gm_int_npc_dlg_jasmine,
		gm_int_npc_dlg_cactus,
		gm_int_npc_buy_anana,
		gm_int_npc_buy_jasmine,
		gm_int_npc_buy_cactus,
		gm_sign_msg1,
		gm_sign_msg2,
		gm_sign_msg3,
		gm_sign_net_msg1,
		gm_sign_net_msg2,
		gm_sign_net_msg3,
		gm_sign_Introduce,
		gm_sign_msg4,
		gm_sign_msg5,
		gm_shop_dlg_item,
		gm_shop_coin,
		gm_shop_coin_unit,
		gm_shop_coin_free,
		gm_shop_present_text,
		gm_cmm_dlg_title,
		gm_shop_recharge,

		/// <summary>
		/// Must stay last. Its value equals the number of members before it (289 here), and that
		/// value sizes LggA and sets the minimum line count Read accepts.
		/// </summary>
		LanguageControlArrayLength,		/*语言控制数组长度*/ 
	};
	/// <summary>
	/// Allocated when the class is first used, with every slot null. The slots stay null until the
	/// first Awake runs Read or InitData.
	/// </summary>
	public static string[] LggA = new string[(int)LggID.LanguageControlArrayLength];	/* 全局语言数组 */
	/// <summary>
	/// Keeps this CN default when the language code matches none of the three known codes.
	/// </summary>
	public static LanguageType s_LanguageType = LanguageType.CN;	//默认为中文
	
	/// <summary>
	/// Fallback table, with one assignment per LggID in enum order. When no language file is
	/// usable, this replaces any partial content, so every index holds the built-in Chinese text.
	/// </summary>
	void InitData()
	{
		// Network and login error texts come first; their indices follow the first enum members.
		LggA[(int)LggID.net_msg_login_error_unkown] = "未知原因，登录失败。";
		LggA[(int)LggID.net_msg_sever_link_error] = "服务的链接失败。";
		LggA[(int)LggID.net_msg_password_error] = "用户名密码不正确。";
		LggA[(int)LggID.net_msg_login_expire] = "登录已经过期。";
		LggA[(int)LggID.mm_ui_account_lable] = "账号:";
		LggA[(int)LggID.mm_ui_nike_lable] = "昵称:";
		LggA[(int)LggID.mm_ui_level_lable] = "等级:";
		LggA[(int)LggID.mm_ui_coin_count_lable] = "金币:";
		LggA[(int)LggID.gm_ugp_p1_tishi_Lable] = "点击进入下一步";
		// Tutorial texts keyed by step: p1 to p9 are steps, and a step with several lines uses
		// dialogue1, dialogue2 and so on.
		LggA[(int)LggID.gm_ugp_p1_dialogue_Lable] = "欢迎来到“魔法花园”！"; /*新手引导 第一条*/
		LggA[(int)LggID.gm_ugp_p2_dialogue_Lable] = "点击屏幕下半部分，发射金币攻击怪物!";
		LggA[(int)LggID.gm_ugp_p3_dialogue1_Lable] = "恭喜您！击中了它！";
		LggA[(int)LggID.gm_ugp_p3_dialogue2_Lable] = "多次击中同只怪物，便能击杀它！";
		LggA[(int)LggID.gm_ugp_p3_dialogue3_Lable] = "尝试击杀这只紫甘蓝。";
		LggA[(int)LggID.gm_ugp_p4_dialogue1_Lable] = "击杀怪物后，怪物将会掉落兑换道具，可在兑换页面兑金币。";
		LggA[(int)LggID.gm_ugp_p4_dialogue2_Lable] = "点击打开礼物页面";
		LggA[(int)LggID.gm_ugp_p5_dialogue1_Lable] = "累积一定的同类道具，可在这里兑换金币。";
		LggA[(int)LggID.gm_ugp_p5_dialogue2_Lable] = "点击关闭页面";
		LggA[(int)LggID.gm_ugp_p6_dialogue1_Lable] = "每击杀一只怪物将会获得一次转动抽奖转盘的机会。";
		LggA[(int)LggID.gm_ugp_p7_dialogue1_Lable] = "抽奖转盘可获得各类道具、金币以及海量彩金！";
		LggA[(int)LggID.gm_ugp_p7_dialogue2_Lable] = "点击打开强化界面";
		LggA[(int)LggID.gm_ugp_p8_dialogue1_Lable] = "抽奖转盘中获得的道具，能在这里进行强化，提升效果！";
		LggA[(int)LggID.gm_ugp_p8_dialogue2_Lable] = "点击关闭页面";
		LggA[(int)LggID.gm_ugp_p9_dialogue1_Lable] = "让我们开启魔法花园之旅吧，更多的精彩在等待着您！";
		LggA[(int)LggID.chll_mychll_his_kill] = "TA的击杀数量：";
		LggA[(int)LggID.chll_mychll_my_kill] = "我的击杀数量：";
		LggA[(int)LggID.gm_chll_net_msg_get_coin] = "成功领取金币：";
		LggA[(int)LggID.gm_chll_net_msg_unknow_err] = "未知错误。";
		LggA[(int)LggID.gm_chll_net_msg_err_chll] = "挑战错误！";
		LggA[(int)LggID.gm_chll_net_msg_disconnect] = "网络连接已断开。";
		LggA[(int)LggID.gm_chll_net_msg_no_list_data] = "排行榜信息读取错误。";
		LggA[(int)LggID.gm_chll_net_msg_err_just_one_time] = "每日挑战双方只能相互挑战一次。";
		// The number 20 here is fixed text. Nothing in this file ties it to any limit enforced
		// elsewhere.
		LggA[(int)LggID.gm_chll_net_msg_err_rest] = "今天您已挑战了20次，还是休息一下吧。";
		LggA[(int)LggID.gm_chll_net_msg_err_is_owner] = "不能挑战自己";
		LggA[(int)LggID.gm_chll_net_msg_err_time_1] = "当前时间不能挑战。";
		LggA[(int)LggID.gm_chll_net_msg_err_time_2] = "当前时间不能接受挑战。";
		// Several result messages are sentence fragments. For example, msg1 ends just before a
		// kill count and msg2 begins right after one. They only read correctly when placed in
		// sequence with numbers between them.
		LggA[(int)LggID.chll_result_msg1] = "本次挑战已结束，您总计击杀了";
		LggA[(int)LggID.chll_result_msg2] = "个怪物，请等待";
		LggA[(int)LggID.chll_result_msg3] = "完成挑战。";
		LggA[(int)LggID.chll_result_msg4] = "挑战失败，本次挑战无效！";
		LggA[(int)LggID.chll_result_msg5] = "您挑战玩家今日悬挂免战牌，不敢再战，本次挑战无效。";
		LggA[(int)LggID.chll_result_msg6] = "不能挑战自己，本次挑战无效。";
		LggA[(int)LggID.chll_result_msg7] = "个怪物，恭喜您获得了该次挑战的胜利，同时获得了";
		LggA[(int)LggID.chll_result_msg8] = "金币的奖励。";
		LggA[(int)LggID.chll_result_msg9] = "个怪物，非常遗憾，您未获得该次挑战的胜利，请再接再厉。";
		LggA[(int)LggID.chll_result_msg10] = "个怪物，你们旗鼓相当未分出胜负！获得了";
		LggA[(int)LggID.chll_result_msg11] = "挑战失败！";
		LggA[(int)LggID.chll_result_msg12] = "你应战的玩家不存在！";
		LggA[(int)LggID.chll_result_msg13] = "挑战契约已过期，本次挑战无效。";
		LggA[(int)LggID.net_msg_connect_fail] = "网络连接失败，请再次尝试连接！";
		LggA[(int)LggID.npc_type_cabbage] = "紫甘蓝";
		LggA[(int)LggID.npc_type_clover] = "五叶草";
		// The trailing spaces are part of the stored value, and a data file line must keep them to
		// match.
		LggA[(int)LggID.npc_type_mushroom] = "蘑菇  ";
		LggA[(int)LggID.npc_type_radish] = "白萝卜";
		LggA[(int)LggID.npc_type_callalily] = "马蹄莲";
		LggA[(int)LggID.npc_type_corpse] = "食人花";
		LggA[(int)LggID.npc_type_anana] = "菠萝  ";
		LggA[(int)LggID.npc_type_jasmine] = "紫茉莉";
		LggA[(int)LggID.npc_type_cactus] = "仙人球";
		// Another fragment set, which reads as time, then item, then reward, then count once
		// numbers are placed between the parts.
		LggA[(int)LggID.em_dlg_msg1] = "秒内获得一个";
		LggA[(int)LggID.em_dlg_msg2] = "奖励：";
		LggA[(int)LggID.em_dlg_msg3] = "个金币";
		// The square-bracket codes are UI colour tags: [FFD700] starts a coloured run and [-] ends
		// it. So msg1, a level number, msg2, an unlock text and msg3 together give a coloured
		// level and unlock name.
		LggA[(int)LggID.lv_lock_msg1] = "恭喜您，等级提升至[FFD700]";
		LggA[(int)LggID.lv_lock_msg2] = "[-]级！当前可[FFD700]";
		LggA[(int)LggID.lv_lock_msg3] = "[-]！";
		// One unlock description per level, lv1 to lv29, in level order.
		LggA[(int)LggID.lv_lock_msg_lv1] = "强化毒液金币2";
		LggA[(int)LggID.lv_lock_msg_lv2] = "强化闪电金币2";
		LggA[(int)LggID.lv_lock_msg_lv3] = "强化火焰金币2";
		LggA[(int)LggID.lv_lock_msg_lv4] = "兑换草莓金币";
		LggA[(int)LggID.lv_lock_msg_lv5] = "强化守护金币2";
		LggA[(int)LggID.lv_lock_msg_lv6] = "兑换熊掌金币";
		LggA[(int)LggID.lv_lock_msg_lv7] = "强化双倍金币2";
		LggA[(int)LggID.lv_lock_msg_lv8] = "强化毒液金币3";
		LggA[(int)LggID.lv_lock_msg_lv9] = "强化闪电金币3、召唤菠萝";
		LggA[(int)LggID.lv_lock_msg_lv10] = "强化火焰金币3";
		LggA[(int)LggID.lv_lock_msg_lv11] = "兑换猪头金币";
		LggA[(int)LggID.lv_lock_msg_lv12] = "强化守护金币3";
		LggA[(int)LggID.lv_lock_msg_lv13] = "兑换五星金币";
		LggA[(int)LggID.lv_lock_msg_lv14] = "强化双倍金币3";
		LggA[(int)LggID.lv_lock_msg_lv15] = "强化毒液金币4";
		LggA[(int)LggID.lv_lock_msg_lv16] = "强化闪电金币4";
		LggA[(int)LggID.lv_lock_msg_lv17] = "强化火焰金币4";
		LggA[(int)LggID.lv_lock_msg_lv18] = "兑换向日葵金币";
		LggA[(int)LggID.lv_lock_msg_lv19] = "强化守护金币4、召唤紫茉莉";
		LggA[(int)LggID.lv_lock_msg_lv20] = "兑换蘑菇金币";
		LggA[(int)LggID.lv_lock_msg_lv21] = "强化双倍金币4";
		LggA[(int)LggID.lv_lock_msg_lv22] = "强化毒液金币5";
		LggA[(int)LggID.lv_lock_msg_lv23] = "强化闪电金币5";
		LggA[(int)LggID.lv_lock_msg_lv24] = "强化火焰金币5";
		LggA[(int)LggID.lv_lock_msg_lv25] = "兑换爱心金币";
		LggA[(int)LggID.lv_lock_msg_lv26] = "强化守护金币5";
		LggA[(int)LggID.lv_lock_msg_lv27] = "兑换橙子金币";
		LggA[(int)LggID.lv_lock_msg_lv28] = "强化双倍金币5";
		LggA[(int)LggID.lv_lock_msg_lv29] = "兑换四叶草金币,召唤仙人球";
		LggA[(int)LggID.gm_presen_hint_msg] = "没有魔法金币？您可以到礼物页面使用道具兑换金币哟！";
		// Exchange prompts for each monster type. The coin amount is part of the text itself, from
		// 7 for cabbage up to 15 for cactus.
		LggA[(int)LggID.gm_person_cabbage] = "紫甘蓝x1+绿甘蓝x1+绿白甘蓝x1 兑换7个金币吗?";
		LggA[(int)LggID.gm_person_clover] = "红五叶草x1+绿五叶草x1+蓝五叶草x1 兑换8个金币吗? ";
		LggA[(int)LggID.gm_person_mushroom] = "红蘑菇x1+蓝蘑菇x1+绿蘑菇x1 兑换9金币币吗?";
		LggA[(int)LggID.gm_person_radish] = "红萝卜x1+绿萝卜x1+紫萝卜x1 兑换10金币币吗?  ";
		LggA[(int)LggID.gm_person_callalily] = "红马蹄莲x1+黄马蹄莲x1+绿马蹄莲x1 兑换11金币币吗?";
		LggA[(int)LggID.gm_person_corpse] = "红食人花x1+绿食人花x1+蓝食人花x1 兑换12金币币吗?";
		LggA[(int)LggID.gm_person_anana] = "黄菠萝x1+绿菠萝x1+蓝菠萝x1 兑换13金币币吗? ";
		LggA[(int)LggID.gm_person_jasmine] = "红茉莉x1+绿茉莉x1+蓝茉莉x1 兑换14金币币吗? ";
		LggA[(int)LggID.gm_person_cactus] = "红仙人球x1+绿仙人球x1+蓝仙人球x1 兑换15金币币吗?";
		LggA[(int)LggID.gm_person_info_cabbage] = "3个不同的甘蓝可兑换7个金币";
		LggA[(int)LggID.gm_person_info_clover] = "3个不同的五叶草可兑换8个金币";
		LggA[(int)LggID.gm_person_info_mushroom] = "3个不同蘑菇的可兑换9个金币";
		LggA[(int)LggID.gm_person_info_radish] = "3个不同的萝卜可兑换10个金币";
		LggA[(int)LggID.gm_person_info_callalily] = "3个不同的马蹄莲可兑换11个金币";
		LggA[(int)LggID.gm_person_info_corpse] = "3个不同的食人花可兑换12个金币";
		LggA[(int)LggID.gm_person_info_anana] = "3个不同的菠萝可兑换13个金币";
		LggA[(int)LggID.gm_person_info_jasmine] = "3个不同的茉莉可兑换14个金币";
		LggA[(int)LggID.gm_person_info_cactus] = "3个不同的仙人球可兑换15个金币";
		// Achievement popup fragments use the same colour-tag pattern as the level-up message.
		LggA[(int)LggID.gm_ach_msg1] = "恭喜你，达成了[FFD700]";
		LggA[(int)LggID.gm_ach_msg2] = "[-]成就，获得了[FFD700]";
		LggA[(int)LggID.gm_ach_msg3] = "[-]金币。";
		LggA[(int)LggID.gm_ach_msg4] = "金币";
		LggA[(int)LggID.gm_ach_process] = "进度";
		// Titles, missions and share texts run over the same 24 achievements, in the same order in
		// each group of IDs.
		LggA[(int)LggID.gm_ach_title_pauper] = "穷光蛋";
		LggA[(int)LggID.gm_ach_title_gold_coins_lovers] = "金币爱好者";
		LggA[(int)LggID.gm_ach_title_fully_firepower] = "火力全开";
		LggA[(int)LggID.gm_ach_title_flash_man] = "闪电侠";
		LggA[(int)LggID.gm_ach_title_toxic_thorn] = "剧毒之刺";
		LggA[(int)LggID.gm_ach_title_flames_burned]  = "烈焰焚身";
		LggA[(int)LggID.gm_ach_title_guardian_force] = "守护之力";
		LggA[(int)LggID.gm_ach_title_God_of_wealth] = "财神爷";
		LggA[(int)LggID.gm_ach_title_prop_talents] = "道具达人";
		LggA[(int)LggID.gm_ach_title_top_king] = "顶级王者";
		LggA[(int)LggID.gm_ach_title_garden_guardian] = "花园守卫";
		LggA[(int)LggID.gm_ach_title_taskaholic] = "分享达人";
		LggA[(int)LggID.gm_ach_title_cabbage_king] = "任务狂";
		LggA[(int)LggID.gm_ach_title_four_leaved_clover] = "甘蓝王";
		LggA[(int)LggID.gm_ach_title_pick_mushroom] = "幸运草";
		LggA[(int)LggID.gm_ach_title_radish_lovers] = "采蘑菇";
		LggA[(int)LggID.gm_ach_title_White_love] = "萝卜爱好者";
		LggA[(int)LggID.gm_ach_title_Clear_away_obstacles] = "白色之恋";
		LggA[(int)LggID.gm_ach_title_Pineapple_freak] = "扫清障碍";
		LggA[(int)LggID.gm_ach_title_jasmine_protector] = "菠萝控";
		LggA[(int)LggID.gm_ach_title_thorn_ball] = "茉莉拥护者";
		LggA[(int)LggID.gm_ach_title_planter] = "刺球";
		LggA[(int)LggID.gm_ach_title_gardener] = "种植者";
		LggA[(int)LggID.gm_ach_title_sharing_talents] = "园丁";
		// The long runs of trailing spaces pad each mission text and are stored as part of the
		// string.
		LggA[(int)LggID.gm_ach_mission_pauper] = "金币变为0              ";
		LggA[(int)LggID.gm_ach_mission_gold_coins_lovers] = "强化所有的金币         ";
		LggA[(int)LggID.gm_ach_mission_fully_firepower] = "发射1000枚金币         ";
		LggA[(int)LggID.gm_ach_mission_flash_man] = "获得1次闪电金币        " ;
		LggA[(int)LggID.gm_ach_mission_toxic_thorn] = "获得10次巨毒金币       " ;
		LggA[(int)LggID.gm_ach_mission_flames_burned] = "获得20次火焰金币       ";
		LggA[(int)LggID.gm_ach_mission_guardian_force] = "获得30次守护之力       ";
		LggA[(int)LggID.gm_ach_mission_God_of_wealth] = "获得40次双倍金币       ";
		LggA[(int)LggID.gm_ach_mission_prop_talents] = "获取到150个可兑换道具  ";
		LggA[(int)LggID.gm_ach_mission_top_king] = "等级提升至30级         ";
		LggA[(int)LggID.gm_ach_mission_garden_guardian] = "持续1周每天上线        ";
		LggA[(int)LggID.gm_ach_mission_taskaholic] = "分享10次               ";
		LggA[(int)LggID.gm_ach_mission_cabbage_king] = "完成100个任务          ";
		LggA[(int)LggID.gm_ach_mission_four_leaved_clover] = "击杀10个紫甘蓝         ";
		LggA[(int)LggID.gm_ach_mission_pick_mushroom] = "击杀50个五叶草         ";
		LggA[(int)LggID.gm_ach_mission_radish_lovers] = "击杀150个蘑菇          ";
		LggA[(int)LggID.gm_ach_mission_White_love] = "击杀200个白萝卜        ";
		LggA[(int)LggID.gm_ach_mission_Clear_away_obstacles] = "击杀250马蹄莲          ";
		LggA[(int)LggID.gm_ach_mission_Pineapple_freak] = "击杀300个食人花        ";
		LggA[(int)LggID.gm_ach_mission_jasmine_protector] = "击杀200个菠萝          ";
		LggA[(int)LggID.gm_ach_mission_thorn_ball] = "击杀250茉莉            ";
		LggA[(int)LggID.gm_ach_mission_planter] = "击杀300仙人球          ";
		LggA[(int)LggID.gm_ach_mission_gardener] = "击杀500个NPC           ";
		LggA[(int)LggID.gm_ach_mission_sharing_talents] = "击杀1000个NPC          ";
		LggA[(int)LggID.gm_ach_share_feel_pauper] = "哎呀 一不小心就成了穷光蛋了！大家一起来变高帅富吧！            ";
		LggA[(int)LggID.gm_ach_share_feel_gold_coins_lovers] = "我今天成功晋升成了金币爱好者，你也可以！                       ";
		LggA[(int)LggID.gm_ach_share_feel_fully_firepower] = "嘿！火力全开！千金得来不费力呀！就在《部落推币》               ";
		LggA[(int)LggID.gm_ach_share_feel_flash_man] = "天空一声巨响！闪电侠隆重登场！                                 ";
		LggA[(int)LggID.gm_ach_share_feel_toxic_thorn] = "我获得了“毒液飞溅”成就，请大家一起来玩吧！                   ";
		LggA[(int)LggID.gm_ach_share_feel_flames_burned] = "走过火焰山！捡到好多金币！一起来吧就在《部落推币》！           ";
		LggA[(int)LggID.gm_ach_share_feel_guardian_force] = "死神来了！你要怎么办！赶紧跑吧！就在《部落推币》               ";
		LggA[(int)LggID.gm_ach_share_feel_God_of_wealth] = "天上掉金币啦！赶快来捡啊！                                     ";
		LggA[(int)LggID.gm_ach_share_feel_prop_talents] = "收集达人就是我！来吧，满足你的所有强迫症就在《部落推币》       ";
		LggA[(int)LggID.gm_ach_share_feel_top_king] = "我是站在顶峰的王者！你敢来来挑战吗？                           ";
		LggA[(int)LggID.gm_ach_share_feel_garden_guardian] = "作为勤劳的小蜜蜂，我每天都在《部落推币》你在吗？               ";
		LggA[(int)LggID.gm_ach_share_feel_taskaholic] = "我是分享达人，一起来晒出你的成就吧！                           ";
		LggA[(int)LggID.gm_ach_share_feel_cabbage_king] = "玩到手抽经了！你能坚持这么久不！                               ";
		LggA[(int)LggID.gm_ach_share_feel_four_leaved_clover] = "甘蓝圆滚滚，滚过来，滚过去！                                   ";
		LggA[(int)LggID.gm_ach_share_feel_pick_mushroom] = "今天我成功的守株待兔了，你要一起来么！                         ";
		LggA[(int)LggID.gm_ach_share_feel_radish_lovers] = "我是小红帽！我为自己代言！再也不怕大灰狼了！                   ";
		LggA[(int)LggID.gm_ach_share_feel_White_love] = "击败200个白萝卜                                                ";
		LggA[(int)LggID.gm_ach_share_feel_Clear_away_obstacles] = "击败250个马蹄莲                                                ";
		LggA[(int)LggID.gm_ach_share_feel_Pineapple_freak] = "击败300个食人花                                                ";
		LggA[(int)LggID.gm_ach_share_feel_jasmine_protector] = "击败200个菠萝                                                  ";
		LggA[(int)LggID.gm_ach_share_feel_thorn_ball] = "击败250朵茉莉                                                  ";
		LggA[(int)LggID.gm_ach_share_feel_planter] = "击败300个仙人球                                                ";
		LggA[(int)LggID.gm_ach_share_feel_gardener] = "疯狂点到手抽筋！你想也体验当高手的快感吗！快来《魔法花园推币》 ";
		LggA[(int)LggID.gm_ach_share_feel_sharing_talents] = "虐菜千年杀！你敢不敢来战！";
		LggA[(int)LggID.gm_intensify_lock] = "解锁";
		LggA[(int)LggID.gm_int_coin_title_phoenix] = "凤凰金币";
		LggA[(int)LggID.gm_int_coin_title_strawberry] = "草莓金币";
		LggA[(int)LggID.gm_int_coin_title_paws] = "熊掌金币";
		LggA[(int)LggID.gm_int_coin_title_pig_head] = "猪头金币";
		LggA[(int)LggID.gm_int_coin_title_five_star] = "五星金币";
		LggA[(int)LggID.gm_int_coin_title_sunflower] = "向日葵金币";
		LggA[(int)LggID.gm_int_coin_title_mushroom] = "蘑菇金币";
		LggA[(int)LggID.gm_int_coin_title_caring] = "爱心金币";
		LggA[(int)LggID.gm_int_coin_title_orange] = "橙子金币";
		LggA[(int)LggID.gm_int_coin_title_clover] = "四叶草金币";
		LggA[(int)LggID.gm_int_coin_info_phoenix] = "选择该金币后，您可以使用凤凰金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_strawberry] = "选择该金币后，您可以使用草莓金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_paws] = "选择该金币后，您可以使用熊掌金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_pig_head] = "选择该金币后，您可以使用猪头金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_five_star] = "选择该金币后，您可以使用五星金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_sunflower] = "选择该金币后，您可以使用向日葵金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_mushroom] = "选择该金币后，您可以使用蘑菇金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_caring] = "选择该金币后，您可以使用爱心金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_orange] = "选择该金币后，您可以使用橙子金币进行攻击。";
		LggA[(int)LggID.gm_int_coin_info_clover] = "选择该金币后，您可以使用四叶草金币进行攻击。";
		// The coin-exchange, upgrade and summon prompts begin with the measure word for "coins",
		// so they follow a cost number.
		LggA[(int)LggID.gm_int_coin_dlg_msg_phoenix] = "个金币兑换“凤凰金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_strawberry] = "个金币兑换“草莓金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_paws] = "个金币兑换“熊掌金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_pig_head] = "个金币兑换“猪头金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_five_star] = "个金币兑换“五星金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_sunflower] = "个金币兑换“向日葵金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_mushroom] = "个金币兑换“蘑菇金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_caring] = "个金币兑换“爱心金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_orange] = "个金币兑换“橙子金币”吗？";
		LggA[(int)LggID.gm_int_coin_dlg_msg_clover] = "个金币兑换“四叶草金币”吗？";
		LggA[(int)LggID.gm_int_coin_buy_msg_phoenix] = "恭喜您，兑换凤凰金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_strawberry] = "恭喜您，兑换草莓金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_paws] = "恭喜您，兑换熊掌金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_pig_head] = "恭喜您，兑换猪头金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_five_star] = "恭喜您，兑换五星金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_sunflower] = "恭喜您，兑换向日葵金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_mushroom] = "恭喜您，兑换蘑菇金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_caring] = "恭喜您，兑换爱心金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_orange] = "恭喜您，兑换橙子金币成功！";
		LggA[(int)LggID.gm_int_coin_buy_msg_clover] = "恭喜您，兑换四叶草金币成功！";
		LggA[(int)LggID.gm_int_coin_use_msg_phoenix] = "您选择了凤凰金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_strawberry] = "您选择了草莓金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_paws] = "您选择了熊掌金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_pig_head] = "您选择了猪头金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_five_star] = "您选择了五星金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_sunflower] = "您选择了向日葵金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_mushroom] = "您选择了蘑菇金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_caring] = "您选择了爱心金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_orange] = "您选择了橙子金币攻击。";
		LggA[(int)LggID.gm_int_coin_use_msg_clover] = "您选择了四叶草金币攻击。";
		LggA[(int)LggID.gm_int_item_title_venom] = "毒液金币";
		LggA[(int)LggID.gm_int_item_title_lightning] = "闪电金币";
		LggA[(int)LggID.gm_int_item_title_flaming] = "火焰金币";
		LggA[(int)LggID.gm_int_item_title_guardian] = "守护金币";
		LggA[(int)LggID.gm_int_item_title_double] = "双倍金币";
		LggA[(int)LggID.gm_int_item_info_venom] = "每提升1级增加1次攻击";
		LggA[(int)LggID.gm_int_item_info_lightning] = "每提升1级增加2次攻击";
		LggA[(int)LggID.gm_int_item_info_flaming] = "每提升1级增加2次攻击";
		LggA[(int)LggID.gm_int_item_info_guardian] = "每提升1级增加5秒持续时间";
		LggA[(int)LggID.gm_int_item_info_double] = "每提升1级增加5秒持续时间";
		LggA[(int)LggID.gm_int_item_dlg_venom] = "金币升级毒液金币吗？";
		LggA[(int)LggID.gm_int_item_dlg_lightning] = "金币升级闪电金币吗？";
		LggA[(int)LggID.gm_int_item_dlg_flaming] = "金币升级火焰金币吗？";
		LggA[(int)LggID.gm_int_item_dlg_guardian] = "金币升级守护金币吗？";
		LggA[(int)LggID.gm_int_item_dlg_double] = "金币升级双倍金币吗？";
		LggA[(int)LggID.gm_int_item_result_venom] = "恭喜您，升级毒液金币成功！";
		LggA[(int)LggID.gm_int_item_result_lightning] = "恭喜您，升级闪电金币成功！";
		LggA[(int)LggID.gm_int_item_result_flaming] = "恭喜您，升级火焰金币成功！";
		LggA[(int)LggID.gm_int_item_result_guardian] = "恭喜您，升级守护金币成功！";
		LggA[(int)LggID.gm_int_item_result_double] = "恭喜您，升级双倍金币成功！";
		LggA[(int)LggID.gm_int_npc_title_anana] = "菠萝";
		LggA[(int)LggID.gm_int_npc_title_jasmine] = "紫茉莉";
		LggA[(int)LggID.gm_int_npc_title_cactus] = "仙人球";
		LggA[(int)LggID.gm_int_npc_info_anana] = "菠萝加入怪物转盘刷新，并且提供更多的奖励。";
		LggA[(int)LggID.gm_int_npc_info_jasmine] = "紫茉莉加入怪物转盘刷新，并且提供更多的奖励。";
		LggA[(int)LggID.gm_int_npc_info_cactus] = "仙人球加入怪物转盘刷新，并且提供更多的奖励。";
		LggA[(int)LggID.gm_int_npc_dlg_anana] = "个金币召唤怪物菠萝吗?";
		LggA[(int)LggID.gm_int_npc_dlg_jasmine] = "个金币召唤怪物紫茉莉吗?";
		LggA[(int)LggID.gm_int_npc_dlg_cactus] = "个金币召唤怪物仙人球吗?";
		LggA[(int)LggID.gm_int_npc_buy_anana] = "恭喜您，召唤菠萝成功！";
		LggA[(int)LggID.gm_int_npc_buy_jasmine] = "恭喜您，召唤紫茉莉成功！";
		LggA[(int)LggID.gm_int_npc_buy_cactus] = "恭喜您，召唤仙人球成功！";
		// Sign-in fragments: msg1, a day count, msg2, an amount and msg3 make the status line.
		// msg4 and msg5 surround a day number.
		LggA[(int)LggID.gm_sign_msg1] = "您已签到了";
		LggA[(int)LggID.gm_sign_msg2] = "天，明日签到可获得";
		LggA[(int)LggID.gm_sign_msg3] = "金币！";
		LggA[(int)LggID.gm_sign_net_msg1] = "签到失败！";
		LggA[(int)LggID.gm_sign_net_msg2] = "失去和data服务的链接，请稍候再试。";
		LggA[(int)LggID.gm_sign_net_msg3] = "您今天已经领取了金币，明天再来吧^^";
		LggA[(int)LggID.gm_sign_Introduce] ="免费金币天天领，多次签到有惊喜！";
		LggA[(int)LggID.gm_sign_msg4] ="第";
		LggA[(int)LggID.gm_sign_msg5] ="天";
		// Begins mid-sentence, after a price.
		LggA[(int)LggID.gm_shop_dlg_item]  = "元充值么？";
		LggA[(int)LggID.gm_shop_coin]  = "金币";
		// A currency symbol rather than a word. Files for other languages can replace it on the
		// same line.
		LggA[(int)LggID.gm_shop_coin_unit]  = "$";
		LggA[(int)LggID.gm_shop_coin_free]  = "免费";
		LggA[(int)LggID.gm_shop_present_text]  = "买即送";
		LggA[(int)LggID.gm_cmm_dlg_title]  = "您确认消耗：";
		LggA[(int)LggID.gm_shop_recharge] = "没有魔法金币又怎能和怪物大战？速度去买些吧！";
	}

	/// <summary>
	/// Must run before anything reads LggA or ui_prefix. Whatever reads them earlier gets nulls, or
	/// the default language with an unset prefix.
	/// </summary>
	void Awake()
	{
		// Only the first instance to wake configures the shared static state, so later scenes keep
		// the language chosen at startup.
		if(s_bInit == true)
		{
			return;
		}
		// Set before loading, so an exception further down still marks the class as initialised,
		// and later instances will not retry.
		s_bInit = true;

		UnityEngine.Debug.Log("enter awake...");
		// Splits on '\n' only. If the file uses "\r\n" line endings, the code keeps a trailing
		// '\r' ("CN_\r"), which matches none of the cases below.
		ui_prefix = languageType.text.Split ('\n')[1];
		UnityEngine.Debug.Log(ui_prefix);
		if (ui_prefix == "CN_")
		{
			s_LanguageType = LanguageType.CN;
			languageData = ch;
			// Cleared so Chinese sprites use their unprefixed names. The other languages keep
			// "UK_" or "JP_" as the prefix.
			ui_prefix = null;
		}
		else if(ui_prefix == "UK_")
		{
			// Example: with "UK_", a sprite named "btn_ok" becomes "UK_btn_ok" in setSprite.
			s_LanguageType = LanguageType.UK;
			languageData = uk;
		}
		else if(ui_prefix == "JP_")
		{
			s_LanguageType = LanguageType.JP;
			languageData = jp;
		}

		// If the code matched none of the three cases, languageData is still null and Read fails,
		// so the Chinese defaults are used. ui_prefix keeps the unmatched code, though, so sprites
		// are still prefixed with it.
		if(Read() == false)
		{
			// Used when there is no matched asset or it has fewer lines than LggID entries. The
			// whole table becomes the built-in text; Read leaves no mix of file and built-in
			// lines.
			InitData();
			// Called after the fallback fill. It only logs, so the fallback exists in memory for
			// this run only.
			Write();
		}
	}

	/// <summary>
	/// Adds the prefix to the name every time it is called. Calling it twice on the same sprite
	/// gives "UK_UK_name", so each sprite should pass through once. The sprite must be non-null.
	/// </summary>
	public static void setSprite(UISprite s)
	{
		s.spriteName = ui_prefix + s.spriteName;
		// Resizes the widget to the new sprite's native pixel size, since the localized image may
		// differ in size.
		s.MakePixelPerfect ();
	}

	/// <summary>
	/// Prefixes all three state sprites, so the button swaps between localized images. It has the
	/// same rule as setSprite: calling twice doubles the prefix, and both btn and btn.target must
	/// be non-null.
	/// </summary>
	public static void setImageButton(UIImageButton btn)
	{
		btn.hoverSprite = ui_prefix + btn.hoverSprite;
		btn.normalSprite = ui_prefix + btn.normalSprite;
		btn.pressedSprite = ui_prefix + btn.pressedSprite;
		// Shows the prefixed normal image right away. Without this, the target keeps its old
		// sprite until the button next changes state.
		btn.target.spriteName = btn.normalSprite;
		btn.target.MakePixelPerfect ();
	}

	/// <summary>
	/// Persists nothing. Text assets are read-only at runtime, so the method only logs an error.
	/// </summary>
	void Write()
	{		
		UnityEngine.Debug.LogError("不能写文件,当前只读模式，用的textAsset");
	}
	
    /// <summary>
    /// Fills LggA from languageData line by line and reports whether it did. On false, LggA is
    /// untouched and Awake falls back to InitData.
    /// </summary>
    bool Read()
    {
		if(languageData == null)
		{
			return false;
		}
		// Splitting a text that ends in a newline gives one extra empty element. A 289-line file
		// with a final newline therefore yields 290 elements, which still passes the length check.
		string[] LangTmp = languageData.text.Split ('\n');
		// Requires at least one line per LggID. For example, 288 lines against 289 IDs returns
		// false before any entry is copied, so no partial table is left behind.
		if(LangTmp.Length < LggA.Length)
		{
			return false;
		}
		// Lines beyond the LggID count are ignored.
		for(int i = 0; i < LggA.Length; i++)
		{
			// Copied exactly as split. This keeps any '\r' from "\r\n" endings, and an empty line
			// becomes an empty string, not a fallback.
			LggA[i] = LangTmp[i];
		}
		// Reaching here means every LggID index has been set from the file.
		return true;
    }
}
