// Stand-in for the PoolManager plug-in: the scene's spawn pools by name.
using System.Collections.Generic;

namespace PathologicalGames
{
	public class PoolManager
	{
		public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}
}
