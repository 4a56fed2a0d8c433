/// <summary>
/// Activity result codes: OK is -1, CANCELED is 0 implicitly, FIRST_USER is 1.
/// </summary>
public enum AdroidActivityResultCodes
{
	RESULT_OK = -1,
	RESULT_CANCELED,
	RESULT_FIRST_USER = 1
}
