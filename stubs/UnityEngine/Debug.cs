// Stand-in for UnityEngine.Debug: prints to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object pMessage)
		{
			Console.WriteLine(pMessage);
		}
	}
}
