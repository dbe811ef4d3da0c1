// Stand-in for UnityEngine.LayerMask: Unity's built-in layer names, and the next free layer from 8 for each other name.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		internal static Dictionary<string, int> names = new Dictionary<string, int>();

		public static implicit operator int(LayerMask pMask)
		{
			return pMask.value;
		}

		public static implicit operator LayerMask(int pValue)
		{
			return new LayerMask { value = pValue };
		}

		public static int NameToLayer(string pName)
		{
			var builtIn = new[] { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
			var index = System.Array.IndexOf(builtIn, pName);
			if (index >= 0)
			{
				return index;
			}
			if (!names.TryGetValue(pName, out index))
			{
				index = 8 + names.Count;
				names[pName] = index;
			}
			return index;
		}
	}
}
