// Stand-in for PathologicalGames' PoolManager: named pools that reuse despawned instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "Pools";

		// The prefabs that Spawn finds by name; the scene fills it.
		public List<Transform> prefabs = new List<Transform>();

		readonly Dictionary<Transform, List<Transform>> instances = new Dictionary<Transform, List<Transform>>();

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}

		public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
		{
			if (!instances.TryGetValue(prefab, out List<Transform> list)) instances[prefab] = list = new List<Transform>();
			list.RemoveAll(t => t == null);
			Transform instance = list.Find(t => !t.gameObject.activeSelf);
			if (instance == null)
			{
				instance = (Transform)Object.Instantiate(prefab, position, rotation);
				list.Add(instance);
				return instance;
			}
			instance.position = position;
			instance.localRotation = rotation;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public Transform Spawn(string prefabName, Vector3 position, Quaternion rotation)
		{
			Transform prefab = prefabs.Find(p => p.name == prefabName);
			if (prefab == null)
			{
				Debug.LogError("SpawnPool " + poolName + ": no prefab named " + prefabName);
				return null;
			}
			return Spawn(prefab, position, rotation);
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
		}

		public void Despawn(Transform instance, float seconds)
		{
			StartCoroutine(DespawnLater(instance, seconds));
		}

		IEnumerator DespawnLater(Transform instance, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Despawn(instance);
		}
	}
}
