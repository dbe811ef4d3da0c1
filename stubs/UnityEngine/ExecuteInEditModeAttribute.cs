// Stand-in for UnityEngine.ExecuteInEditMode: the Engine loop runs the Update of such components before Play.
using System;

namespace UnityEngine
{
	public class ExecuteInEditModeAttribute : Attribute
	{
	}
}
