/// <summary>
/// Time spans with explicit values: TODAY 0, WEEK 1, ALL_TIME 2, listed in reverse.
/// </summary>
public enum GPBoardTimeSpan
{
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
