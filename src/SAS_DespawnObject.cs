/*
 * Script action that returns a pooled instance to its named pool and then finishes. A spawn action
 * can fill in its fields.
 */
using UnityEngine;

public class SAS_DespawnObject : Abstract_SAS_ScriptAction {
	
	public string poolName = "Misc";
	public bool reparented = false;
	public Transform inst;
	
	protected override void OnLaunch() {
		
		DespawnInstance();
		
		Done();
	}
	
	private void DespawnInstance() {
		
		if (inst != null) {
			
			// If the spawner reparented the instance, it is first moved back under the pool's
			// group.
			if (reparented) {
				inst.parent = PathologicalGames.PoolManager.Pools[poolName].group;
			}
			
			// Instances that the pool no longer reports as spawned are skipped.
			if (PathologicalGames.PoolManager.Pools[poolName].IsSpawned(inst)) {
				PathologicalGames.PoolManager.Pools[poolName].Despawn(inst);
			}	
		}
		
	}
}
