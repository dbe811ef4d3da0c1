/// <summary>
/// Reasons a level can fail, passed to MissionManager.MakeLevelFailedDelay.
/// </summary>
public enum FAILREASON
{
	KILL
}
