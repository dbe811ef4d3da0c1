/*
 * Per-level star count, starting at three, and a layer mask.
 */
using UnityEngine;

public class LevelManager : Singleton<LevelManager>
{
	public int levelStars = 3;
	public LayerMask selfMovingLayerMask;
}
