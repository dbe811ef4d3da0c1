// Stand-in for UnityEngine.HingeJoint: keeps its motor and limits.
namespace UnityEngine
{
	public class HingeJoint : Joint
	{
		public JointMotor motor;
		public JointLimits limits;
	}
}
