// Stand-in for the MasterAudio plug-in's playing sound: its audio source, and Stop, which prints the sound stopped.
using System;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	public class SoundGroupVariation
	{
		public AudioSource VarAudio = new AudioSource();
		public string soundName;
		public bool isPlaying;

		public void Stop()
		{
			if (isPlaying)
			{
				isPlaying = false;
				Console.WriteLine("MasterAudio: stop " + soundName + " volume " + VarAudio.volume);
			}
		}
	}
}
