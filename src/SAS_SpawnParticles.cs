/*
 * Script action that spawns a particle system from a named pool. It spawns either once at parent's
 * pose or as a continuous child of parent, which a linked despawn action must later return.
 */
using UnityEngine;

using PathologicalGames;

public class SAS_SpawnParticles : Abstract_SAS_ScriptAction {
			
	public ParticleSystem prefab;
	
	public Transform parent;

	public SAS_DespawnObject despawner;
	
	public string poolName = "Particles";
	
	public bool oneShotParticle = true;
	
	private Transform instTr;
	
	protected override void OnLaunch() {
		
		if (oneShotParticle) {
			
			// The one-shot instance is neither kept nor handed to the despawner.
			PoolManager.Pools[poolName].Spawn(prefab, parent.position, parent.rotation);
			
		} else {
			
			instTr = PoolManager.Pools[poolName].Spawn(prefab.transform);
			instTr.parent = parent;
			
			instTr.localPosition = Vector3.zero;
			instTr.localRotation = Quaternion.identity;
			instTr.localScale = Vector3.one;
			
			if (despawner != null) {
				// Reparented is forced to true because the instance now sits under parent and must
				// go back under the pool group.
				despawner.reparented = true;
				despawner.poolName = poolName;
				despawner.inst = instTr;
			} else {
				Debug.LogError("Continuous particles spawned with no set despawner!");	
			}
		}
		
		Done();
	}	
}
