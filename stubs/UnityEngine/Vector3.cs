// Stand-in for UnityEngine.Vector3.
using System;

namespace UnityEngine
{
	/// <summary>
	/// The indexer returns z for every index other than 0 and 1 and has no setter, while Unity
	/// throws outside 0 to 2 and allows assignment.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float pX, float pY, float pZ)
		{
			x = pX;
			y = pY;
			z = pZ;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public float this[int pIndex]
		{
			get { return pIndex == 0 ? x : pIndex == 1 ? y : z; }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 1E-05f ? this / magnitude : zero; }
		}

		public void Normalize()
		{
			this = normalized;
		}

		public static float Distance(Vector3 pA, Vector3 pB)
		{
			return (pA - pB).magnitude;
		}

		public static Vector3 Cross(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.y * pB.z - pA.z * pB.y, pA.z * pB.x - pA.x * pB.z, pA.x * pB.y - pA.y * pB.x);
		}

		public static Vector3 operator +(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z);
		}

		public static Vector3 operator -(Vector3 pA, Vector3 pB)
		{
			return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z);
		}

		public static Vector3 operator -(Vector3 pA)
		{
			return new Vector3(-pA.x, -pA.y, -pA.z);
		}

		public static Vector3 operator *(Vector3 pA, float pD)
		{
			return new Vector3(pA.x * pD, pA.y * pD, pA.z * pD);
		}

		public static Vector3 operator /(Vector3 pA, float pD)
		{
			return new Vector3(pA.x / pD, pA.y / pD, pA.z / pD);
		}

		public override string ToString()
		{
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
		}
	}
}
