// Stand-in for UnityEngine.Renderer: only whether it is shown.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}
}
