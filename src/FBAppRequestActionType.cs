/// <summary>
/// Kinds of app request action; Undefined is the last value, 3.
/// </summary>
public enum FBAppRequestActionType
{
	Send,
	AskFor,
	Turn,
	Undefined
}
