// Stand-in for UnityEngine.RangeAttribute: an Inspector hint.
using System;

namespace UnityEngine
{
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float pMin, float pMax)
		{
		}
	}
}
