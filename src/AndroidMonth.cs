/// <summary>
/// Twelve months, numbered from JANUARY = 0 through DECEMBER = 11.
/// </summary>
public enum AndroidMonth
{
	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}
