/*
 * Checks that the spawn and despawn actions move instances in and out of a SpawnPool set up in the
 * scene. The spawner places its instance under the given parent and hands it to the linked
 * despawner through that despawner's inst field. Launching the despawner then returns the instance
 * to the pool, deactivated and put back under the pool's group. The second test covers particle
 * systems, which sit at the parent's position and, when not one-shot, log an error if no despawner
 * is linked.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

public class SasPoolingTests : SceneTest
{
    [Fact]
    public void SpawnUnderParentThenDespawnBackToPool()
    {
        GameObject scene = Obj("Scene");
        SpawnPool pool = Obj("Pool", scene).AddComponent<SpawnPool>();
        pool.poolName = "IngameMisc";
        GameObject parent = Obj("Parent", scene);
        parent.transform.position = new Vector3(5, 0, 0);
        GameObject actions = Obj("Actions", scene);
        SAS_SpawnObject spawn = actions.AddComponent<SAS_SpawnObject>();
        spawn.transformPrefab = EngineHost.Prefab("Coin").transform;
        spawn.reparent = true;
        spawn.parent = parent.transform;
        spawn.position = new Vector3(1, 2, 3);
        SAS_DespawnObject despawn = spawn.despawner = actions.AddComponent<SAS_DespawnObject>();
        // Obj leaves roots inactive, so activating the root last wakes every component at once,
        // after all fields are set.
        scene.SetActive(true);

        spawn.Launch();
        // The test gets the new instance from the linked despawner's inst field.
        Transform coin = despawn.inst;
        Assert.Same(parent.transform, coin.parent);
        // The position is local to the parent at (5, 0, 0), so with identity rotation and scale
        // the world position is (6, 2, 3).
        Assert.True(coin.localPosition == new Vector3(1, 2, 3));
        Assert.True(coin.gameObject.activeInHierarchy && pool.IsSpawned(coin));

        despawn.Launch();
        Assert.False(pool.IsSpawned(coin));
        Assert.False(coin.gameObject.activeSelf);
        // A despawned instance goes back under the pool's group transform instead of staying under
        // the parent.
        Assert.Same(pool.group, coin.parent);
    }

    [Fact]
    public void ContinuousParticlesGoToParentAndNeedDespawner()
    {
        GameObject scene = Obj("Scene");
        SpawnPool pool = Obj("Pool", scene).AddComponent<SpawnPool>();
        pool.poolName = "Particles";
        GameObject parent = Obj("Parent", scene);
        parent.transform.position = new Vector3(3, 1, 0);
        GameObject prefab = EngineHost.Prefab("Sparks");
        SAS_SpawnParticles spawn = Obj("Spawn", scene).AddComponent<SAS_SpawnParticles>();
        spawn.prefab = prefab.AddComponent<ParticleSystem>();
        spawn.parent = parent.transform;
        // With oneShotParticle false the particles are continuous, which is the case that expects
        // a despawner.
        spawn.oneShotParticle = false;
        SAS_DespawnObject despawn = spawn.despawner = Obj("Despawn", scene).AddComponent<SAS_DespawnObject>();
        scene.SetActive(true);

        spawn.Launch();
        Transform sparks = despawn.inst;
        Assert.NotNull(sparks.GetComponent<ParticleSystem>());
        Assert.Same(parent.transform, sparks.parent);
        // No offset is set here, so the instance should sit exactly at the parent's world position
        // (3, 1, 0).
        Assert.True(sparks.position == parent.transform.position);
        despawn.Launch();
        Assert.False(pool.IsSpawned(sparks));
        Assert.Same(pool.group, sparks.parent);
        // While a despawner is linked the error must not appear.
        Assert.DoesNotContain("no set despawner", Log);

        // Clearing the despawner and launching again must log the error for continuous particles.
        spawn.despawner = null;
        spawn.Launch();
        Assert.Contains("Continuous particles spawned with no set despawner!", Log);
    }
}
