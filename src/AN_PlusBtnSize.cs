/// <summary>
/// Four plus-button size options, numbered from SIZE_SMALL = 0 to SIZE_STANDARD = 3.
/// </summary>
public enum AN_PlusBtnSize
{
	SIZE_SMALL,
	SIZE_MEDIUM,
	SIZE_TALL,
	SIZE_STANDARD
}
