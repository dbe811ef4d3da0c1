// Stand-in for UnityEngine.Input: the host sets the number of touches.
namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount;
	}
}
