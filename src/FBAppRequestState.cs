/// <summary>
/// App request states: Pending is 0, the default, and Deleted is 1.
/// </summary>
public enum FBAppRequestState
{
	Pending,
	Deleted
}
