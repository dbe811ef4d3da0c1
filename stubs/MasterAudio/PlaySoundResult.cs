// Stand-in for the MasterAudio plug-in's answer to PlaySound.
namespace DarkTonic.MasterAudio
{
	public class PlaySoundResult
	{
		public SoundGroupVariation ActingVariation;
	}
}
