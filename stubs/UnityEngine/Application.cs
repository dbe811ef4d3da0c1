// Stand-in for UnityEngine.Application: the host sets isPlaying and platform; OpenURL and Quit print what they would do.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isPlaying;
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void OpenURL(string pUrl)
		{
			Console.WriteLine("Application: open " + pUrl);
		}

		public static void Quit()
		{
			Console.WriteLine("Application: quit");
		}
	}
}
