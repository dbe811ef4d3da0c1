using UnityEngine;

/// <summary>
/// Turns a configurable joint to angles[0] when off and angles[1] when on.
/// </summary>
public class TurnTableBase : MonoBehaviour, IButton
{
	public GameObject myBase;
	public ConfigurableJoint confJoint;
	public float[] angles;

	void Awake()
	{
		SetAngle(angles[0]);
	}

	public void SetButtonReceiver(bool pState)
	{
		SetAngle(pState ? angles[1] : angles[0]);
	}

	public virtual void SetAngle(float pAngle)
	{
		confJoint.targetRotation = Quaternion.Euler(0, pAngle, 0);
	}

	public virtual void OnDrawGizmos()
	{
	}
}
