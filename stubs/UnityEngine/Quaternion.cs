// Stand-in for UnityEngine.Quaternion: Euler angles in Unity's Z-X-Y order.
using System;

namespace UnityEngine
{
	/// <summary>
	/// LookRotation of a zero vector returns identity silently, where Unity also logs a message. A
	/// forward along world up falls back to right (1, 0, 0).
	/// </summary>
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float pX, float pY, float pZ, float pW)
		{
			x = pX;
			y = pY;
			z = pZ;
			w = pW;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		public static Quaternion AngleAxis(float pAngle, Vector3 pAxis)
		{
			var axis = pAxis.normalized;
			var half = pAngle * Mathf.Deg2Rad / 2;
			var sin = (float)Math.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
		}

		public static Quaternion Euler(float pX, float pY, float pZ)
		{
			return AngleAxis(pY, Vector3.up) * AngleAxis(pX, new Vector3(1, 0, 0)) * AngleAxis(pZ, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 pAngles)
		{
			return Euler(pAngles.x, pAngles.y, pAngles.z);
		}

		public static Quaternion Inverse(Quaternion pRotation)
		{
			return new Quaternion(-pRotation.x, -pRotation.y, -pRotation.z, pRotation.w);
		}

		public static Quaternion LookRotation(Vector3 pForward)
		{
			var front = pForward.normalized;
			if (front.magnitude < 0.5f)
			{
				return identity;
			}
			var right = Vector3.Cross(Vector3.up, front).normalized;
			if (right.magnitude < 0.5f)
			{
				right = new Vector3(1, 0, 0);
			}
			var up = Vector3.Cross(front, right);
			// The rotation whose matrix has the columns right, up and front.
			var trace = right.x + up.y + front.z;
			if (trace > 0)
			{
				var s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((up.z - front.y) / s, (front.x - right.z) / s, (right.y - up.x) / s, s / 4);
			}
			if (right.x > up.y && right.x > front.z)
			{
				var s = (float)Math.Sqrt(1 + right.x - up.y - front.z) * 2;
				return new Quaternion(s / 4, (up.x + right.y) / s, (front.x + right.z) / s, (up.z - front.y) / s);
			}
			if (up.y > front.z)
			{
				var s = (float)Math.Sqrt(1 + up.y - right.x - front.z) * 2;
				return new Quaternion((up.x + right.y) / s, s / 4, (front.y + up.z) / s, (front.x - right.z) / s);
			}
			var t = (float)Math.Sqrt(1 + front.z - right.x - up.y) * 2;
			return new Quaternion((front.x + right.z) / t, (front.y + up.z) / t, t / 4, (right.y - up.x) / t);
		}

		public Vector3 eulerAngles
		{
			get
			{
				var m12 = 2 * (y * z - w * x);
				var pitch = (float)Math.Asin(Math.Clamp(-m12, -1, 1));
				float yaw;
				float roll = 0;
				if (Math.Abs(m12) < 0.99999f)
				{
					yaw = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					roll = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				else
				{
					yaw = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
				}
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		private static float Degrees(float pRadians)
		{
			var degrees = pRadians * Mathf.Rad2Deg % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator *(Quaternion pA, Quaternion pB)
		{
			return new Quaternion(
				pA.w * pB.x + pA.x * pB.w + pA.y * pB.z - pA.z * pB.y,
				pA.w * pB.y - pA.x * pB.z + pA.y * pB.w + pA.z * pB.x,
				pA.w * pB.z + pA.x * pB.y - pA.y * pB.x + pA.z * pB.w,
				pA.w * pB.w - pA.x * pB.x - pA.y * pB.y - pA.z * pB.z);
		}

		public static Vector3 operator *(Quaternion pRotation, Vector3 pPoint)
		{
			var axis = new Vector3(pRotation.x, pRotation.y, pRotation.z);
			var t = Vector3.Cross(axis, pPoint) * 2;
			return pPoint + t * pRotation.w + Vector3.Cross(axis, t);
		}
	}
}
