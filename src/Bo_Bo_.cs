/// <summary>
/// Holds the Google Play Games leaderboard and achievement IDs that GameManager.Save passes to
/// Social.ReportScore and Social.ReportProgress.
/// </summary>
public static class Bo_Bo_{
	public const string leaderboard_score = "LEADERBOARD_SCORE_ID";
	public const string achievement_over_2000 = "ACHIEVEMENT_OVER_2000_ID";
	public const string achievement_over_500 = "ACHIEVEMENT_OVER_500_ID";
	public const string achievement_over_3000 = "ACHIEVEMENT_OVER_3000_ID";
	public const string achievement_over_100 = "ACHIEVEMENT_OVER_100_ID";
	public const string achievement_over_1000 = "ACHIEVEMENT_OVER_1000_ID";

}
