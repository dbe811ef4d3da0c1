/// <summary>
/// Receives the state of a button in the level.
/// </summary>
public interface IButton
{
	void SetButtonReceiver(bool pState);
}
