// Stand-in for PoolManager (Path-o-logical Games): named pools that instantiate prefabs, and keep despawned instances inactive for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    // A pool asked for by name is made on first use, as the scene would have held it.
    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                if (pools.TryGetValue(poolName, out pool) && pool != null) return pool;
                // The real PoolManager throws KeyNotFoundException for a pool name it does not
                // hold; this stub instead makes a new pool for an unknown name, or for one whose
                // pool was destroyed.
                return Create(poolName);
            }
        }

        public SpawnPool Create(string poolName)
        {
            var owner = new GameObject(poolName + "Pool");
            var pool = owner.AddComponent<SpawnPool>();
            pool.poolName = poolName;
            pools[poolName] = pool;
            return pool;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        readonly List<Transform> spawned = new List<Transform>();
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>();

        public Transform Spawn(GameObject prefab) { return Spawn(prefab.transform, null); }
        public Transform Spawn(GameObject prefab, Transform parent) { return Spawn(prefab.transform, parent); }
        public Transform Spawn(Transform prefab) { return Spawn(prefab, null); }

        public Transform Spawn(Transform prefab, Transform parent)
        {
            Transform inst = null;
            List<Transform> idle;
            if (despawned.TryGetValue(prefab, out idle))
            {
                idle.RemoveAll(t => t == null);
                if (idle.Count > 0) { inst = idle[idle.Count - 1]; idle.RemoveAt(idle.Count - 1); }
            }
            if (inst == null)
            {
                inst = Object.Instantiate(prefab.gameObject).transform;
                prefabOf[inst] = prefab;
            }
            inst.SetParent(parent != null ? parent : transform, false);
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }

        public bool IsSpawned(Transform instance) { return instance != null && spawned.Exists(t => ReferenceEquals(t, instance)); }

        public void Despawn(Transform instance)
        {
            // A transform this pool is not holding as spawned, or a null one, is ignored without a
            // message here, unlike PoolManager, which logs an error for an instance it does not
            // hold.
            if (spawned.RemoveAll(t => ReferenceEquals(t, instance)) == 0 || instance == null) return;
            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
            Transform prefab;
            if (!prefabOf.TryGetValue(instance, out prefab)) return;
            List<Transform> idle;
            if (!despawned.TryGetValue(prefab, out idle)) despawned[prefab] = idle = new List<Transform>();
            idle.Add(instance);
        }

        public void DespawnAll()
        {
            foreach (var t in spawned.ToArray()) Despawn(t);
        }
    }
}
