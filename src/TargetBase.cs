using UnityEngine;

/// <summary>
/// A mission's target; the mission is completed when all its targets are full.
/// </summary>
public class TargetBase : MonoBehaviour
{
	public bool isFull;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnDrawGizmos()
	{
	}
}
