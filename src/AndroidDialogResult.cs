/// <summary>
/// Possible dialog outcomes, from YES/NO answers to rate, remind, decline, close.
/// </summary>
public enum AndroidDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
