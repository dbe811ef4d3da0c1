// Stand-in for UnityEngine.JointMotor.
namespace UnityEngine
{
	public struct JointMotor
	{
		public float targetVelocity;
	}
}
