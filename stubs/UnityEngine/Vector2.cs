// Stand-in for UnityEngine.Vector2.
namespace UnityEngine
{
	/// <summary>
	/// Only zero, LerpUnclamped and ToString, far fewer members than Unity's.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float pX, float pY)
		{
			x = pX;
			y = pY;
		}

		public static Vector2 zero
		{
			get { return new Vector2(0, 0); }
		}

		public static Vector2 LerpUnclamped(Vector2 pA, Vector2 pB, float pT)
		{
			return new Vector2(pA.x + (pB.x - pA.x) * pT, pA.y + (pB.y - pA.y) * pT);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")";
		}
	}
}
