/// <summary>
/// The two ways a PlatformBase can be set to run; the example uses LOOP.
/// </summary>
public enum PlatformType
{
	LOOP,
	ONEWAY
}
