// Stand-in for the PoolManager plug-in (PathologicalGames): a small working replacement.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Finds the SpawnPool registered under a pool name.
    /// </summary>
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>
    /// The pools by name; a destroyed pool no longer counts.
    /// </summary>
    public class SpawnPoolsDict
    {
        private Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                pools.TryGetValue(poolName, out pool);
                return pool != null ? pool : null;
            }
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
        }
    }

    /// <summary>
    /// Keeps copies of prefabs under its own transform and reuses the despawned ones.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        [System.NonSerialized] private Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        [System.NonSerialized] private HashSet<Transform> spawned = new HashSet<Transform>();

        public Transform group
        {
            get { return transform; }
        }

        private void Awake()
        {
            PoolManager.Pools.Add(this);
        }

        public Transform Spawn(Transform prefab)
        {
            Transform inst = null;
            foreach (KeyValuePair<Transform, Transform> pair in prefabOf)
            {
                if (pair.Value == prefab && pair.Key != null && !spawned.Contains(pair.Key))
                {
                    inst = pair.Key;
                    break;
                }
            }
            if (inst == null)
            {
                inst = ((GameObject)Instantiate(prefab.gameObject)).transform;
                inst.parent = group;
                prefabOf[inst] = prefab;
            }
            spawned.Add(inst);
            // Unlike PathologicalGames' SpawnPool, this pool sends no OnSpawned message to the
            // instance, and Despawn sends no OnDespawned either.
            inst.gameObject.SetActive(true);
            return inst;
        }

        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
        {
            Transform inst = Spawn(prefab.transform);
            inst.position = pos;
            inst.rotation = rot;
            return inst.GetComponent<ParticleSystem>();
        }

        public void Despawn(Transform inst)
        {
            spawned.Remove(inst);
            inst.gameObject.SetActive(false);
        }

        public bool IsSpawned(Transform inst)
        {
            return spawned.Contains(inst);
        }
    }
}
