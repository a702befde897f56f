/*
 * Defines the integer command codes exchanged with four server roles, plus one set of client error
 * codes, as protobuf-net enums. Each ProtoEnum attribute repeats its member's C# name and
 * constant, so the number written to the wire is exactly the constant shown. The command enums use
 * numeric ranges that do not overlap: gamesvr commands 1001–1505, dbsvr commands 20001–21000,
 * loginsvr 40001 and gatesvr 50001. Every enum opens with a zero member, which is also the C#
 * default, so an unset field of any of these types reads as its *_start member.
 */
using ProtoBuf;
namespace dbsvr
{
	/// <summary>
	/// Commands for the dbsvr role, grouped by subject in blocks of tens: account and player data
	/// in the 20000s, items and equips in the 20020s, friends in the 20030s, restrictions and
	/// battle info in the 20040s, mail in the 20050s, then 20060 and 21000 alone. Values travel as
	/// numbers, so changing a constant breaks agreement with any peer still using the old number,
	/// even if the name stays the same.
	/// </summary>
	[ProtoContract(Name=@"dbsvr_message_cmd")]
	public enum dbsvr_message_cmd
	{
		
		/// <summary>
		/// Zero is not a real command; it gives default(dbsvr_message_cmd) a named value distinct
		/// from every command code.
		/// </summary>
		[ProtoEnum(Name=@"dbsvr_cmd_start", Value=0)]
		dbsvr_cmd_start = 0,
		
	[ProtoEnum(Name=@"db_check_account_cmd", Value=20001)]
		db_check_account_cmd = 20001,
		
		[ProtoEnum(Name=@"db_get_player_info_cmd", Value=20002)]
		db_get_player_info_cmd = 20002,
		
		[ProtoEnum(Name=@"db_get_account_info_cmd", Value=20003)]
		db_get_account_info_cmd = 20003,
		
		[ProtoEnum(Name=@"db_check_player_nick_cmd", Value=20004)]
		db_check_player_nick_cmd = 20004,
		
		[ProtoEnum(Name=@"db_modify_player_nick_cmd", Value=20005)]
		db_modify_player_nick_cmd = 20005,
		
		[ProtoEnum(Name=@"db_set_rank_cmd", Value=20006)]
		db_set_rank_cmd = 20006,
		
		[ProtoEnum(Name=@"db_get_member_rank_cmd", Value=20007)]
		db_get_member_rank_cmd = 20007,
		
		[ProtoEnum(Name=@"db_get_rank_by_page_cmd", Value=20008)]
		db_get_rank_by_page_cmd = 20008,
		
		/// <summary>
		/// Numbering skips 20009 here, and other values between blocks, so a command cannot be
		/// found by counting members; give any new member an explicit value not yet used in this
		/// enum.
		/// </summary>
		[ProtoEnum(Name=@"db_set_player_info_cmd", Value=20010)]
		db_set_player_info_cmd = 20010,
		
		[ProtoEnum(Name=@"db_set_player_nick_cmd", Value=20011)]
		db_set_player_nick_cmd = 20011,
		
		/// <summary>
		/// Items and equips follow the same triple: a get-all request, a set for one entry and a
		/// plural set for several, at 20020–20022 and 20023–20025.
		/// </summary>
		[ProtoEnum(Name=@"db_get_all_item_info_cmd", Value=20020)]
		db_get_all_item_info_cmd = 20020,
		
		[ProtoEnum(Name=@"db_set_item_info_cmd", Value=20021)]
		db_set_item_info_cmd = 20021,
		
		[ProtoEnum(Name=@"db_set_item_infos_cmd", Value=20022)]
		db_set_item_infos_cmd = 20022,
		
		[ProtoEnum(Name=@"db_get_all_equip_info_cmd", Value=20023)]
		db_get_all_equip_info_cmd = 20023,
		
		[ProtoEnum(Name=@"db_set_equip_info_cmd", Value=20024)]
		db_set_equip_info_cmd = 20024,
		
		[ProtoEnum(Name=@"db_set_equip_infos_cmd", Value=20025)]
		db_set_equip_infos_cmd = 20025,
		
		[ProtoEnum(Name=@"db_get_all_friend_info_cmd", Value=20030)]
		db_get_all_friend_info_cmd = 20030,
		
		[ProtoEnum(Name=@"db_get_all_friend_apply_info_cmd", Value=20031)]
		db_get_all_friend_apply_info_cmd = 20031,
		
		[ProtoEnum(Name=@"db_del_friend_info_cmd", Value=20032)]
		db_del_friend_info_cmd = 20032,
		
		[ProtoEnum(Name=@"db_add_friend_applys_cmd", Value=20033)]
		db_add_friend_applys_cmd = 20033,
		
		[ProtoEnum(Name=@"db_operate_friend_applys_cmd", Value=20034)]
		db_operate_friend_applys_cmd = 20034,
		
		[ProtoEnum(Name=@"db_search_friend_by_nick_cmd", Value=20035)]
		db_search_friend_by_nick_cmd = 20035,
		
		[ProtoEnum(Name=@"db_get_friend_simple_info_cmd", Value=20036)]
		db_get_friend_simple_info_cmd = 20036,
		
		/// <summary>
		/// This block is not grouped by subject alone: battle info get and set (20044, 20045) sit
		/// between the clear command at 20043 and the restriction list commands at 20046–20048.
		/// </summary>
		[ProtoEnum(Name=@"db_get_all_restrictions_cmd", Value=20040)]
		db_get_all_restrictions_cmd = 20040,
		
		[ProtoEnum(Name=@"db_set_restriction_cmd", Value=20041)]
		db_set_restriction_cmd = 20041,
		
		[ProtoEnum(Name=@"db_get_restriction_value_cmd", Value=20042)]
		db_get_restriction_value_cmd = 20042,
		
		[ProtoEnum(Name=@"db_clear_all_restriction_cmd", Value=20043)]
		db_clear_all_restriction_cmd = 20043,
		
		[ProtoEnum(Name=@"db_get_battle_info_cmd", Value=20044)]
		db_get_battle_info_cmd = 20044,
		
		[ProtoEnum(Name=@"db_set_battle_info_cmd", Value=20045)]
		db_set_battle_info_cmd = 20045,
		
		[ProtoEnum(Name=@"db_get_restriction_list_cmd", Value=20046)]
		db_get_restriction_list_cmd = 20046,
		
		[ProtoEnum(Name=@"db_add_restriction_list_cmd", Value=20047)]
		db_add_restriction_list_cmd = 20047,
		
		[ProtoEnum(Name=@"db_del_restriction_list_cmd", Value=20048)]
		db_del_restriction_list_cmd = 20048,
		
		/// <summary>
		/// Mail commands run 20050–20054, with the plural delete at 20054 apart from the single
		/// delete at 20051.
		/// </summary>
		[ProtoEnum(Name=@"db_add_mail_cmd", Value=20050)]
		db_add_mail_cmd = 20050,
		
		[ProtoEnum(Name=@"db_delete_mail_cmd", Value=20051)]
		db_delete_mail_cmd = 20051,
		
		[ProtoEnum(Name=@"db_update_mail_cmd", Value=20052)]
		db_update_mail_cmd = 20052,
		
		[ProtoEnum(Name=@"db_get_all_mails_cmd", Value=20053)]
		db_get_all_mails_cmd = 20053,
		
		[ProtoEnum(Name=@"db_delete_mails_cmd", Value=20054)]
		db_delete_mails_cmd = 20054,
		
		[ProtoEnum(Name=@"db_gmt_send_mail_cmd", Value=20060)]
		db_gmt_send_mail_cmd = 20060,
		
		/// <summary>
		/// 21000 is the highest dbsvr command and the last member, so it has no trailing comma; a
		/// member added after it needs one here.
		/// </summary>
		[ProtoEnum(Name=@"db_delete_account_cmd", Value=21000)]
		db_delete_account_cmd = 21000
	}
	
}

namespace gamesvr
{
	/// <summary>
	/// Commands handled by gamesvr, in blocks by subject: login, logout, statistic and keep-alive
	/// at 1001–1004, friends 1010–1016, profile changes 1020–1025, skins 1060–1063, ranks 1071,
	/// items 1081–1084, sign 1200–1207, mail 1220–1224, notices 1230 and battle 1501–1505.
	/// </summary>
	[ProtoContract(Name=@"gamesvr_message_cmd")]
	public enum gamesvr_message_cmd
	{
		
		[ProtoEnum(Name=@"gamesvr_cmd_start", Value=0)]
		gamesvr_cmd_start = 0,
		
	[ProtoEnum(Name=@"cli_login_cmd", Value=1001)]
		cli_login_cmd = 1001,
		
		[ProtoEnum(Name=@"cli_logout_cmd", Value=1002)]
		cli_logout_cmd = 1002,
		
		[ProtoEnum(Name=@"cli_statistic_for_client_cmd", Value=1003)]
		cli_statistic_for_client_cmd = 1003,
		
		[ProtoEnum(Name=@"cli_keep_alive_cmd", Value=1004)]
		cli_keep_alive_cmd = 1004,
		
		/// <summary>
		/// The friend commands mirror the dbsvr friend commands at 20030–20035 by name, but in a
		/// different order (delete is 1011 here, 20032 there), so one code cannot be computed from
		/// the other by a fixed offset.
		/// </summary>
		[ProtoEnum(Name=@"cli_get_all_friend_info_cmd", Value=1010)]
		cli_get_all_friend_info_cmd = 1010,
		
		[ProtoEnum(Name=@"cli_del_friend_info_cmd", Value=1011)]
		cli_del_friend_info_cmd = 1011,
		
		[ProtoEnum(Name=@"cli_get_all_friend_apply_info_cmd", Value=1012)]
		cli_get_all_friend_apply_info_cmd = 1012,
		
		[ProtoEnum(Name=@"cli_add_friend_applys_cmd", Value=1013)]
		cli_add_friend_applys_cmd = 1013,
		
		[ProtoEnum(Name=@"cli_operate_friend_applys_cmd", Value=1014)]
		cli_operate_friend_applys_cmd = 1014,
		
		[ProtoEnum(Name=@"cli_search_friend_by_nick_cmd", Value=1015)]
		cli_search_friend_by_nick_cmd = 1015,
		
		[ProtoEnum(Name=@"cli_get_all_my_apply_info_cmd", Value=1016)]
		cli_get_all_my_apply_info_cmd = 1016,
		
		[ProtoEnum(Name=@"cli_shared_reward_cmd", Value=1020)]
		cli_shared_reward_cmd = 1020,
		
		[ProtoEnum(Name=@"cli_change_sex_cmd", Value=1021)]
		cli_change_sex_cmd = 1021,
		
		[ProtoEnum(Name=@"cli_get_res_values_cmd", Value=1022)]
		cli_get_res_values_cmd = 1022,
		
		[ProtoEnum(Name=@"cli_change_nick_cmd", Value=1023)]
		cli_change_nick_cmd = 1023,
		
		[ProtoEnum(Name=@"cli_chat_cmd", Value=1024)]
		cli_chat_cmd = 1024,
		
		[ProtoEnum(Name=@"cli_change_head_icon_cmd", Value=1025)]
		cli_change_head_icon_cmd = 1025,
		
		[ProtoEnum(Name=@"cli_buy_skin_cmd", Value=1060)]
		cli_buy_skin_cmd = 1060,
		
		[ProtoEnum(Name=@"cli_unlock_skin_cmd", Value=1061)]
		cli_unlock_skin_cmd = 1061,
		
		[ProtoEnum(Name=@"cli_combine_skin_cmd", Value=1062)]
		cli_combine_skin_cmd = 1062,
		
		[ProtoEnum(Name=@"cli_set_use_skin_cmd", Value=1063)]
		cli_set_use_skin_cmd = 1063,
		
		[ProtoEnum(Name=@"cli_get_ranks_cmd", Value=1071)]
		cli_get_ranks_cmd = 1071,
		
		[ProtoEnum(Name=@"cli_get_all_items_cmd", Value=1081)]
		cli_get_all_items_cmd = 1081,
		
		/// <summary>
		/// The two notify commands, 1082 and 1083, sit inside the item block between the get-all
		/// request and use item.
		/// </summary>
		[ProtoEnum(Name=@"cli_item_info_notify_cmd", Value=1082)]
		cli_item_info_notify_cmd = 1082,
		
		[ProtoEnum(Name=@"cli_equip_info_notify_cmd", Value=1083)]
		cli_equip_info_notify_cmd = 1083,
		
		[ProtoEnum(Name=@"cli_use_item_cmd", Value=1084)]
		cli_use_item_cmd = 1084,
		
		/// <summary>
		/// Sign commands leave 1203–1205 unassigned; the 7day pair starts at 1206.
		/// </summary>
		[ProtoEnum(Name=@"cli_get_sign_info_cmd", Value=1200)]
		cli_get_sign_info_cmd = 1200,
		
		[ProtoEnum(Name=@"cli_sign_cmd", Value=1201)]
		cli_sign_cmd = 1201,
		
		[ProtoEnum(Name=@"cli_get_addup_sign_cmd", Value=1202)]
		cli_get_addup_sign_cmd = 1202,
		
		[ProtoEnum(Name=@"cli_get_7day_sign_cmd", Value=1206)]
		cli_get_7day_sign_cmd = 1206,
		
		[ProtoEnum(Name=@"cli_get_7day_sign_gift_cmd", Value=1207)]
		cli_get_7day_sign_gift_cmd = 1207,
		
		[ProtoEnum(Name=@"cli_get_all_mails_cmd", Value=1220)]
		cli_get_all_mails_cmd = 1220,
		
		[ProtoEnum(Name=@"cli_open_mail_cmd", Value=1221)]
		cli_open_mail_cmd = 1221,
		
		[ProtoEnum(Name=@"cli_receive_mail_items_cmd", Value=1222)]
		cli_receive_mail_items_cmd = 1222,
		
		[ProtoEnum(Name=@"cli_delete_mail_cmd", Value=1223)]
		cli_delete_mail_cmd = 1223,
		
		[ProtoEnum(Name=@"cli_delete_all_mails_cmd", Value=1224)]
		cli_delete_all_mails_cmd = 1224,
		
		[ProtoEnum(Name=@"cli_get_all_gmt_notices_cmd", Value=1230)]
		cli_get_all_gmt_notices_cmd = 1230,
		
		/// <summary>
		/// Battle commands start a separate block at 1501, well above the 1230 notices.
		/// </summary>
		[ProtoEnum(Name=@"cli_start_battle_cmd", Value=1501)]
		cli_start_battle_cmd = 1501,
		
		[ProtoEnum(Name=@"cli_submit_battle_result_cmd", Value=1502)]
		cli_submit_battle_result_cmd = 1502,
		
		[ProtoEnum(Name=@"cli_get_player_battle_info_cmd", Value=1503)]
		cli_get_player_battle_info_cmd = 1503,
		
		[ProtoEnum(Name=@"cli_restart_battle_cmd", Value=1504)]
		cli_restart_battle_cmd = 1504,
		
		[ProtoEnum(Name=@"cli_battle_info_synchr_cmd", Value=1505)]
		cli_battle_info_synchr_cmd = 1505
	}
	
	/// <summary>
	/// Error codes for gamesvr, kept in their own enum apart from the commands. Specific errors run
	/// 101–118 without gaps, and a catch-all sits at 999.
	/// </summary>
	[ProtoContract(Name=@"gamesvr_message_error")]
	public enum gamesvr_message_error
	{
		
		/// <summary>
		/// As with the command enums, zero is the C# default, so an error field left unset reads as
		/// gamesvr_err_start rather than any named error.
		/// </summary>
		[ProtoEnum(Name=@"gamesvr_err_start", Value=0)]
		gamesvr_err_start = 0,
		
	[ProtoEnum(Name=@"cli_base_gold_not_enough", Value=101)]
		cli_base_gold_not_enough = 101,
		
		[ProtoEnum(Name=@"cli_free_gold_not_enough", Value=102)]
		cli_free_gold_not_enough = 102,
		
		[ProtoEnum(Name=@"cli_advanced_gold_not_enough", Value=103)]
		cli_advanced_gold_not_enough = 103,
		
		[ProtoEnum(Name=@"cli_skin_shop_id_not_error", Value=104)]
		cli_skin_shop_id_not_error = 104,
		
		[ProtoEnum(Name=@"cli_skin_shop_id_not_exist", Value=105)]
		cli_skin_shop_id_not_exist = 105,
		
		[ProtoEnum(Name=@"cli_skin_not_exist", Value=106)]
		cli_skin_not_exist = 106,
		
		[ProtoEnum(Name=@"cli_skin_is_have", Value=107)]
		cli_skin_is_have = 107,
		
		[ProtoEnum(Name=@"cli_skin_no_have", Value=108)]
		cli_skin_no_have = 108,
		
		[ProtoEnum(Name=@"cli_skin_not_can_unlock", Value=109)]
		cli_skin_not_can_unlock = 109,
		
		[ProtoEnum(Name=@"cli_skin_not_allow_combine", Value=110)]
		cli_skin_not_allow_combine = 110,
		
		[ProtoEnum(Name=@"cli_skin_parts_not_enough", Value=111)]
		cli_skin_parts_not_enough = 111,
		
		[ProtoEnum(Name=@"cli_have_no_friend", Value=112)]
		cli_have_no_friend = 112,
		
		[ProtoEnum(Name=@"cli_have_no_apply_id", Value=113)]
		cli_have_no_apply_id = 113,
		
		[ProtoEnum(Name=@"cli_skin_cofig_combine_id_error", Value=114)]
		cli_skin_cofig_combine_id_error = 114,
		
		[ProtoEnum(Name=@"cli_skin_cofig_combine_error", Value=115)]
		cli_skin_cofig_combine_error = 115,
		
		[ProtoEnum(Name=@"cli_nick_name_already_exist", Value=116)]
		cli_nick_name_already_exist = 116,
		
		[ProtoEnum(Name=@"cli_head_icon_not_exist", Value=117)]
		cli_head_icon_not_exist = 117,
		
		[ProtoEnum(Name=@"cli_head_icon_not_unlocked", Value=118)]
		cli_head_icon_not_unlocked = 118,
		
		/// <summary>
		/// 999 lies far past the 101–118 run, leaving room for new specific codes below it without
		/// moving this value.
		/// </summary>
		[ProtoEnum(Name=@"cli_unknow_error", Value=999)]
		cli_unknow_error = 999
	}
	
}

namespace gatesvr
{
	/// <summary>
	/// gatesvr has one command, 50001, above every other command range in this file.
	/// </summary>
	[ProtoContract(Name=@"gatesvr_message_cmd")]
	public enum gatesvr_message_cmd
	{
		
		[ProtoEnum(Name=@"gatesvr_cmd_start", Value=0)]
		gatesvr_cmd_start = 0,
		
	[ProtoEnum(Name=@"gate_player_register_cmd", Value=50001)]
		gate_player_register_cmd = 50001
	}
	
}

namespace loginsvr
{
	/// <summary>
	/// loginsvr likewise has a single command, 40001, between the dbsvr and gatesvr ranges.
	/// </summary>
	[ProtoContract(Name=@"loginsvr_message_cmd")]
	public enum loginsvr_message_cmd
	{
		
		[ProtoEnum(Name=@"loginsvr_cmd_start", Value=0)]
		loginsvr_cmd_start = 0,
		
	[ProtoEnum(Name=@"login_player_login_cmd", Value=40001)]
		login_player_login_cmd = 40001
	}
	
}
