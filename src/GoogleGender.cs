/// <summary>
/// Gender values where Unknown is 0, so it is the default.
/// </summary>
public enum GoogleGender {
	Unknown,
	Male,
	Female
}
