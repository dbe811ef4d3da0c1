/*
 * Holds a waypoint list and wraps iTween's path helpers: a point at a 0..1 fraction, the total
 * path length, and a magenta editor gizmo drawn from the waypoint positions.
 */
using UnityEngine;

public class PlatformPath : MonoBehaviour
{
	public Transform[] waypoints;

	public Vector3 GetPointOnPath(float pPercent)
	{
		return iTween.PointOnPath(waypoints, pPercent);
	}

	public float GetPathLength()
	{
		return iTween.PathLength(waypoints);
	}

	public void OnDrawGizmos()
	{
		iTween.DrawPathGizmos(GetVector3Array(waypoints), Color.magenta);
	}

	private Vector3[]GetVector3Array(Transform[] pArray)
	{
		var output = new Vector3[pArray.Length];
		for (var i = 0; i < pArray.Length; i++)
		{
			output[i] = pArray[i].position;
		}
		return output;
	}
}
