// Stand-in for UnityEngine.AudioSource: keeps its pitch and volume.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public float pitch = 1;
		public float volume = 1;
	}
}
