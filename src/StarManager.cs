using UnityEngine;

public class StarManager : Singleton<StarManager>
{
	/// <summary>
	/// Takes one of the level's stars and returns how many are left, or -10 when none was left to take.
	/// </summary>
	public int RemoveStar()
	{
		if (LevelManager.Instance.levelStars <= 0)
		{
			return -10;
		}
		LevelManager.Instance.levelStars--;
		return LevelManager.Instance.levelStars;
	}
}
