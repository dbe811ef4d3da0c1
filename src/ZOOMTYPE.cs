/// <summary>
/// When a button's receiver turns the camera to it: never, on switching on, on switching off, or both.
/// </summary>
public enum ZOOMTYPE
{
	NONE,
	ON,
	OFF,
	ALWAYS
}
