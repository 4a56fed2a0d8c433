/// <summary>
/// Banner sizes numbered 1 to 5, so the default value 0 names none.
/// </summary>
public enum GADBannerSize
{
	BANNER = 1,
	SMART_BANNER,
	FULL_BANNER,
	LEADERBOARD,
	MEDIUM_RECTANGLE
}
