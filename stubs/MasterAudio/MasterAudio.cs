// Stand-in for the MasterAudio plug-in, the sound device: it prints each sound played, with its volume.
using System;

namespace DarkTonic.MasterAudio
{
	public class MasterAudio
	{
		public static PlaySoundResult PlaySound(string pName, float pVolume = 1)
		{
			Console.WriteLine("MasterAudio: play " + pName + " volume " + pVolume);
			var variation = new SoundGroupVariation { soundName = pName, isPlaying = true };
			variation.VarAudio.volume = pVolume;
			return new PlaySoundResult { ActingVariation = variation };
		}
	}
}
