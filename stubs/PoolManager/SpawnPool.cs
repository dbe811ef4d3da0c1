// Stand-in for the PoolManager plug-in's pool: registers under poolName and spawns a new active object of the asked name.
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		public string poolName;

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}

		public Transform Spawn(string pPrefabName)
		{
			return new GameObject(pPrefabName).transform;
		}
	}
}
