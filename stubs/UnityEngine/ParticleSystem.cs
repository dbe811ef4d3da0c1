// Stand-in for UnityEngine.ParticleSystem: only whether it plays.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public bool isStopped
		{
			get { return !isPlaying; }
		}

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
