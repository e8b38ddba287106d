// Stand-in for Core GameKit's PoolBoss (DarkTonic.CoreGameKit): per-prefab pools that reuse inactive instances.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.CoreGameKit
{
    /// <summary>
    /// The scene object that lists the pool items: when the scene starts, each item's preload count of
    /// instances is made and put away, so their Awake runs then. Any other prefab gets its pool the first
    /// time it is spawned. Spawning activates an instance (OnEnable), at rest; despawning deactivates it
    /// (OnDisable) and keeps it for the next spawn of the same prefab.
    /// </summary>
    public class PoolBoss : MonoBehaviour
    {
        [System.Serializable]
        public class Item
        {
            public Transform prefab;
            public int preload;
        }

        public List<Item> items;

        void Awake()
        {
            List<Transform> made = new List<Transform>();
            foreach (Item item in items)
                for (int i = 0; i < item.preload; i++) made.Add(SpawnInPool(item.prefab, item.prefab.position, item.prefab.rotation));
            foreach (Transform instance in made) Despawn(instance);
        }

        private class Pool
        {
            public readonly List<Transform> Instances = new List<Transform>();
            public readonly List<Transform> Free = new List<Transform>();
        }

        private static readonly Dictionary<Transform, Pool> poolsByPrefab = new Dictionary<Transform, Pool>(ReferenceEqualityComparer.Instance);
        private static readonly Dictionary<Transform, Pool> poolsByInstance = new Dictionary<Transform, Pool>(ReferenceEqualityComparer.Instance);

        public static Transform SpawnInPool(Transform transToSpawn, Vector3 position, Quaternion rotation)
        {
            if (transToSpawn == null)
            {
                Debug.LogError("PoolBoss: no prefab given to spawn.");
                return null;
            }

            Pool pool;
            if (!poolsByPrefab.TryGetValue(transToSpawn, out pool))
            {
                pool = new Pool();
                poolsByPrefab[transToSpawn] = pool;
            }
            RemoveDestroyed(pool);

            Transform item;
            if (pool.Free.Count > 0)
            {
                item = pool.Free[pool.Free.Count - 1];
                pool.Free.RemoveAt(pool.Free.Count - 1);
                item.position = position;
                item.rotation = rotation;
                Rigidbody2D body = item.GetComponent<Rigidbody2D>();
                if (body != null) { body.velocity = Vector2.zero; body.angularVelocity = 0f; }
            }
            else
            {
                item = Object.Instantiate<Transform>(transToSpawn, position, rotation);
                item.name = transToSpawn.name;
                pool.Instances.Add(item);
                poolsByInstance[item] = pool;
            }

            item.gameObject.SetActive(true);
            return item;
        }

        public static void Despawn(Transform transToDespawn)
        {
            if (transToDespawn == null)
            {
                return;
            }

            Pool pool;
            if (!poolsByInstance.TryGetValue(transToDespawn, out pool))
            {
                Debug.LogWarning("PoolBoss: '" + transToDespawn.name + "' was not spawned from a pool, so it is not despawned.");
                return;
            }
            if (pool.Free.Contains(transToDespawn))
            {
                return;
            }

            transToDespawn.gameObject.SetActive(false);
            pool.Free.Add(transToDespawn);
        }

        /// <summary>
        /// True for an instance a pool made and for a prefab that has a pool.
        /// </summary>
        public static bool PrefabIsInPool(Transform trans)
        {
            if (trans == null)
            {
                return false;
            }
            return poolsByInstance.ContainsKey(trans) || poolsByPrefab.ContainsKey(trans);
        }

        // Instances destroyed by a scene change leave their pool.
        private static void RemoveDestroyed(Pool pool)
        {
            for (int i = pool.Instances.Count - 1; i >= 0; i--)
            {
                Transform item = pool.Instances[i];
                if (item == null)
                {
                    pool.Instances.RemoveAt(i);
                    pool.Free.Remove(item);
                    poolsByInstance.Remove(item);
                }
            }
        }
    }
}
