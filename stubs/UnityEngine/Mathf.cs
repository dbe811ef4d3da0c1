// Stand-in for UnityEngine.Mathf.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Two constants and three functions, far fewer than Unity's.
	/// </summary>
	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp(float pValue, float pMin, float pMax)
		{
			return pValue < pMin ? pMin : pValue > pMax ? pMax : pValue;
		}

		public static float Sin(float pValue)
		{
			return (float)Math.Sin(pValue);
		}

		public static float Atan2(float pY, float pX)
		{
			return (float)Math.Atan2(pY, pX);
		}
	}
}
