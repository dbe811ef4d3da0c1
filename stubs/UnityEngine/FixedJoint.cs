// Stand-in for UnityEngine.FixedJoint.
namespace UnityEngine
{
	public class FixedJoint : Joint
	{
	}
}
