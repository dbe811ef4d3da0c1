// Stand-in for UnityEngine.Time: each frame of the Engine loop is 0.02 s.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static float timeSinceLevelLoad;
	}
}
