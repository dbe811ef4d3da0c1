// Stand-in for the iTween plug-in's path helpers: points along the straight segments through the waypoints' current positions.
using UnityEngine;

/// <summary>
/// iTween itself follows a Catmull-Rom curve through the waypoints rather than straight segments.
/// </summary>
public class iTween
{
	public static Vector3 PointOnPath(Transform[] pPath, float pPercent)
	{
		var target = PathLength(pPath) * Mathf.Clamp(pPercent, 0, 1);
		for (var i = 0; i < pPath.Length - 1; i++)
		{
			var segment = Vector3.Distance(pPath[i].position, pPath[i + 1].position);
			if (target <= segment && segment > 0)
			{
				return pPath[i].position + (pPath[i + 1].position - pPath[i].position) * (target / segment);
			}
			target -= segment;
		}
		return pPath[pPath.Length - 1].position;
	}

	public static float PathLength(Transform[] pPath)
	{
		float length = 0;
		for (var i = 0; i < pPath.Length - 1; i++)
		{
			length += Vector3.Distance(pPath[i].position, pPath[i + 1].position);
		}
		return length;
	}

	public static void DrawPathGizmos(Vector3[] pPath, Color pColor)
	{
		Gizmos.color = pColor;
		for (var i = 0; i < pPath.Length - 1; i++)
		{
			Gizmos.DrawLine(pPath[i], pPath[i + 1]);
		}
	}
}
