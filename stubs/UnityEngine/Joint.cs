// Stand-in for UnityEngine.Joint.
namespace UnityEngine
{
	public class Joint : Component
	{
		public Rigidbody connectedBody;
	}
}
