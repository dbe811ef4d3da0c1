// Stand-in for UnityEngine.Gizmos: prints each primitive that the editor would draw.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Each call writes one console line, with color, and draws nothing.
	/// </summary>
	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawLine(Vector3 pFrom, Vector3 pTo)
		{
			Console.WriteLine("Gizmos: line " + pFrom + " " + pTo + " " + color);
		}

		public static void DrawSphere(Vector3 pCenter, float pRadius)
		{
			Console.WriteLine("Gizmos: sphere " + pCenter + " " + pRadius + " " + color);
		}

		public static void DrawWireCube(Vector3 pCenter, Vector3 pSize)
		{
			Console.WriteLine("Gizmos: wire cube " + pCenter + " " + pSize + " " + color);
		}
	}
}
