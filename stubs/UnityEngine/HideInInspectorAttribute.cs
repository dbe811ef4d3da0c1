// Stand-in for UnityEngine.HideInInspector: an Inspector hint.
using System;

namespace UnityEngine
{
	public class HideInInspectorAttribute : Attribute
	{
	}
}
