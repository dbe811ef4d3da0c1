// Stand-in for the sharing plug-in: prints what it would post.
using System;

namespace UnionAssets.FLE
{
	public class UM_ShareUtility
	{
		public static void TwitterShare(string pText)
		{
			Console.WriteLine("Share on Twitter: " + pText);
		}

		public static void FacebookShare(string pText)
		{
			Console.WriteLine("Share on Facebook: " + pText);
		}
	}
}
