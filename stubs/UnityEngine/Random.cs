// Stand-in for UnityEngine.Random.
namespace UnityEngine
{
	/// <summary>
	/// Unity may return pMax; NextDouble stays below one.
	/// </summary>
	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static float Range(float pMin, float pMax)
		{
			return pMin + (float)generator.NextDouble() * (pMax - pMin);
		}
	}
}
