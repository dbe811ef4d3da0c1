/// <summary>
/// The game's state across levels.
/// </summary>
public class GameManager
{
	private static GameManager instance;

	public int currentLevel;
	public int currentWorld;
	public int currentCrewNumber;
	public bool useSound = true;

	public static GameManager Instance()
	{
		if (instance == null)
		{
			instance = new GameManager();
		}
		return instance;
	}
}
