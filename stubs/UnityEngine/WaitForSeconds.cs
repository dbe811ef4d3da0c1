// Stand-in for UnityEngine.WaitForSeconds: a coroutine resumes after this many seconds of the Engine loop.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float pSeconds)
		{
			seconds = pSeconds;
		}
	}
}
