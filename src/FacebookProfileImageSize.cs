/// <summary>
/// Profile image size names, written in lowercase: large, normal, small, square.
/// </summary>
public enum FacebookProfileImageSize
{
	large,
	normal,
	small,
	square
}
