/// <summary>
/// Game request kinds: TYPE_GIFT is 1, TYPE_WISH is 2; zero names none.
/// </summary>
public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	TYPE_WISH
}
