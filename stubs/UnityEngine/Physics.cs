// Stand-in for UnityEngine.Physics: rays and capsules tested against the axis-aligned BoxColliders of active objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Box rotation and scale are ignored, and a hit records only its point, whereas Unity tests
	/// every collider type in its true orientation and also fills in normal, distance and collider.
	/// </summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, out RaycastHit pHit, float pMaxDistance, int pLayerMask = ~(1 << 2))
		{
			pHit = new RaycastHit();
			var direction = pDirection.normalized;
			var nearest = float.MaxValue;
			foreach (var box in Boxes(pLayerMask))
			{
				var enter = float.MinValue;
				var exit = float.MaxValue;
				for (var axis = 0; axis < 3; axis++)
				{
					if (Math.Abs(direction[axis]) < 1E-06f)
					{
						if (pOrigin[axis] < box.min[axis] || pOrigin[axis] > box.max[axis])
						{
							exit = float.MinValue;
						}
						continue;
					}
					var t1 = (box.min[axis] - pOrigin[axis]) / direction[axis];
					var t2 = (box.max[axis] - pOrigin[axis]) / direction[axis];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				// A ray that starts inside a box does not hit it, as in Unity.
				if (enter <= exit && enter >= 0 && enter <= pMaxDistance && enter < nearest)
				{
					nearest = enter;
					pHit.point = pOrigin + direction * enter;
				}
			}
			return nearest < float.MaxValue;
		}

		public static bool CheckCapsule(Vector3 pStart, Vector3 pEnd, float pRadius, int pLayerMask)
		{
			foreach (var box in Boxes(pLayerMask))
			{
				// The distance from the segment to a box is convex along the segment, so a ternary search finds its least.
				float low = 0;
				float high = 1;
				for (var i = 0; i < 40; i++)
				{
					var a = low + (high - low) / 3;
					var b = high - (high - low) / 3;
					if (box.Distance(pStart + (pEnd - pStart) * a) < box.Distance(pStart + (pEnd - pStart) * b))
					{
						high = b;
					}
					else
					{
						low = a;
					}
				}
				if (box.Distance(pStart + (pEnd - pStart) * low) <= pRadius)
				{
					return true;
				}
			}
			return false;
		}

		private class Box
		{
			public Vector3 min;
			public Vector3 max;

			public float Distance(Vector3 pPoint)
			{
				var nearest = new Vector3(Mathf.Clamp(pPoint.x, min.x, max.x), Mathf.Clamp(pPoint.y, min.y, max.y), Mathf.Clamp(pPoint.z, min.z, max.z));
				return Vector3.Distance(pPoint, nearest);
			}
		}

		private static List<Box> Boxes(int pLayerMask)
		{
			var boxes = new List<Box>();
			foreach (var component in Engine.components)
			{
				if (component is BoxCollider collider && collider.gameObject.activeInHierarchy && (pLayerMask & (1 << collider.gameObject.layer)) != 0)
				{
					var center = collider.transform.position + collider.center;
					boxes.Add(new Box { min = center - collider.size / 2, max = center + collider.size / 2 });
				}
			}
			return boxes;
		}
	}
}
