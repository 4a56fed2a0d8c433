/// <summary>
/// Image encodings a camera capture can use: JPG (0) or PNG (1).
/// </summary>
public enum AndroidCameraImageFormat
{
	JPG,
	PNG
}
