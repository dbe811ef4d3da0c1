// Stand-in for UnityEngine.Camera: main is the scene's first camera.
namespace UnityEngine
{
	public class Camera : Component
	{
		public static Camera main
		{
			get { return FindObjectOfType<Camera>(); }
		}
	}
}
