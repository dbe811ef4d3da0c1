// Stand-in for UnityEngine.Collision: the host fills it to deliver a contact.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;
	}
}
