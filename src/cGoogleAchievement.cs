/// <summary>
/// Holds 40 achievement identifier strings and one leaderboard identifier,
/// leaderboard_achievements_score, as public constants. They are declared const, so the compiler
/// copies each value into any assembly that uses it, and such assemblies have to be recompiled to
/// pick up a changed value. No member of this class has behaviour; it only groups the identifiers
/// under readable names.
/// </summary>
public static class cGoogleAchievement
{
	public const string achievement_grow_15_mushrooms = "ACHIEVEMENT_ID_PLACEHOLDER_01";
	public const string achievement_mushroom_15_collections = "ACHIEVEMENT_ID_PLACEHOLDER_02";
	public const string achievement_bomb_invasion_play_3_minutes_25times = "ACHIEVEMENT_ID_PLACEHOLDER_03";
	public const string achievement_highest_level_mushroom_7lv = "ACHIEVEMENT_ID_PLACEHOLDER_04";
	public const string achievement_pick_out_good_30times = "ACHIEVEMENT_ID_PLACEHOLDER_05";
	public const string achievement_pick_out_150times = "ACHIEVEMENT_ID_PLACEHOLDER_06";
	public const string achievement_bomb_invasion_play_3_minutes_10_times = "ACHIEVEMENT_ID_PLACEHOLDER_07";
	public const string achievement_play_the_bomb_invasion_10_times = "ACHIEVEMENT_ID_PLACEHOLDER_08";
	public const string achievement_bacteria_research_30 = "ACHIEVEMENT_ID_PLACEHOLDER_09";
	public const string achievement_bomb_invasion_play_3_minutes_5_times = "ACHIEVEMENT_ID_PLACEHOLDER_10";
	public const string achievement_play_the_bomb_invasion_50times = "ACHIEVEMENT_ID_PLACEHOLDER_11";
	public const string achievement_pick_out_300times = "ACHIEVEMENT_ID_PLACEHOLDER_12";
	public const string achievement_play_the_balloon_game_20_times = "ACHIEVEMENT_ID_PLACEHOLDER_13";
	public const string achievement_pick_out_good_5_times = "ACHIEVEMENT_ID_PLACEHOLDER_14";
	public const string achievement_highest_level_mushroom_9lv = "ACHIEVEMENT_ID_PLACEHOLDER_15";
	public const string achievement_part_time_play_20_times = "ACHIEVEMENT_ID_PLACEHOLDER_16";
	public const string achievement_perfect_stage_clear_15_times = "ACHIEVEMENT_ID_PLACEHOLDER_17";
	public const string achievement_clear_the_60_stage = "ACHIEVEMENT_ID_PLACEHOLDER_18";
	public const string achievement_part_time_play_50times = "ACHIEVEMENT_ID_PLACEHOLDER_19";
	public const string achievement_balloon_game_play_3_minutes_10_times = "ACHIEVEMENT_ID_PLACEHOLDER_20";
	public const string achievement_secret = "ACHIEVEMENT_ID_PLACEHOLDER_21";
	public const string achievement_perfect_stage_clear_30_times = "ACHIEVEMENT_ID_PLACEHOLDER_22";
	public const string achievement_play_the_balloon_game_10_times = "ACHIEVEMENT_ID_PLACEHOLDER_23";
	public const string achievement_bacteria_research_10 = "ACHIEVEMENT_ID_PLACEHOLDER_24";
	public const string achievement_grow_30_mushrooms = "ACHIEVEMENT_ID_PLACEHOLDER_25";
	public const string achievement_pick_out_good_15times = "ACHIEVEMENT_ID_PLACEHOLDER_26";
	public const string achievement_perfect_stage_clear_45_times = "ACHIEVEMENT_ID_PLACEHOLDER_27";
	public const string achievement_clear_the_90_stage = "ACHIEVEMENT_ID_PLACEHOLDER_28";
	public const string achievement_pick_out_50_times = "ACHIEVEMENT_ID_PLACEHOLDER_29";
	public const string achievement_part_time_play_10_times = "ACHIEVEMENT_ID_PLACEHOLDER_30";
	public const string achievement_clear__the_30_stage = "ACHIEVEMENT_ID_PLACEHOLDER_31";
	public const string achievement_balloon_game_play_3_minutes_25times = "ACHIEVEMENT_ID_PLACEHOLDER_32";
	public const string achievement_mushroom_10_collections = "ACHIEVEMENT_ID_PLACEHOLDER_33";
	public const string leaderboard_achievements_score = "LEADERBOARD_ID_PLACEHOLDER_01";
	public const string achievement_bacteria_research_20 = "ACHIEVEMENT_ID_PLACEHOLDER_34";
	public const string achievement_highest_level_mushroom_4lv = "ACHIEVEMENT_ID_PLACEHOLDER_35";
	public const string achievement_balloon_game_play_3_minutes_5_times = "ACHIEVEMENT_ID_PLACEHOLDER_36";
	public const string achievement_mushroom_5_collections = "ACHIEVEMENT_ID_PLACEHOLDER_37";
	public const string achievement_play_the_balloon_game_50times = "ACHIEVEMENT_ID_PLACEHOLDER_38";
	public const string achievement_grow_60_mushrooms = "ACHIEVEMENT_ID_PLACEHOLDER_39";
	public const string achievement_play_the_bomb_invasion_20_times = "ACHIEVEMENT_ID_PLACEHOLDER_40";
}
