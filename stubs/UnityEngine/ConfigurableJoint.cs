// Stand-in for UnityEngine.ConfigurableJoint: keeps its target rotation.
namespace UnityEngine
{
	public class ConfigurableJoint : Joint
	{
		public Quaternion targetRotation = Quaternion.identity;
	}
}
