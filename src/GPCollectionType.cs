/// <summary>
/// Collections to query: GLOBAL (0), the default, or FRIENDS (1).
/// </summary>
public enum GPCollectionType
{
	GLOBAL,
	FRIENDS
}
