// Stand-in for UnityEngine.JointLimits.
namespace UnityEngine
{
	public struct JointLimits
	{
		public float min;
		public float max;
	}
}
