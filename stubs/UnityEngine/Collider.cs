// Stand-in for UnityEngine.Collider.
namespace UnityEngine
{
	public class Collider : Component
	{
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (var current = transform; current != null; current = current.parent)
				{
					var body = current.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}
	}
}
