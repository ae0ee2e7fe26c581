/*
 * Static shortcuts to spawn and despawn objects in the PoolManager pool registered under POOL_KEY,
 * by prefab Transform or prefab name, with variants that return a component of the spawned object.
 */
using UnityEngine;
using PathologicalGames;

namespace Rooster
{
    public static class PoolUtils
    {
        /// <summary>
        /// Every call looks up the pool by this name, so a pool with this name must be in
        /// PoolManager.Pools before the first spawn.
        /// </summary>
        public const string POOL_KEY = "Pools";


        public static T Spawn<T>(Transform transform, Vector3 position, Quaternion rotation) where T : Component
        {
            // GetComponent<T> gives null when the spawned object has no T; the object stays
            // spawned all the same.
            return PoolManager.Pools[POOL_KEY].Spawn(transform, position, rotation).GetComponent<T>();
        }

        public static T Spawn<T>(string prefabName, Vector3 position, Quaternion rotation) where T : Component
        {
            return PoolManager.Pools[POOL_KEY].Spawn(prefabName, position, rotation).GetComponent<T>();
        }

        public static Transform Spawn(string prefabName, Vector3 position, Quaternion rotation)
        {
            return PoolManager.Pools[POOL_KEY].Spawn(prefabName, position, rotation);
        }

        public static Transform Spawn(Transform transform, Vector3 position, Quaternion rotation)
        {
            return PoolManager.Pools[POOL_KEY].Spawn(transform, position, rotation);
        }

        public static void Despawn(Transform transform)
        {
            // Objects that are already inactive are skipped and are not passed to the pool.
            if (transform.gameObject.activeSelf)
            {
                PoolManager.Pools[POOL_KEY].Despawn(transform);
            }
        }

        public static void Despawn(Transform transform, float time)
        {
            if (transform.gameObject.activeSelf)
            {
                // The object despawns after the given seconds; activeSelf is checked now, not when
                // the delay ends.
                PoolManager.Pools[POOL_KEY].Despawn(transform, time);
            }
        }
    }
}
