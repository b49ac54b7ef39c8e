/*
 * Script action that spawns a prefab from a named pool, optionally under parent, and applies local
 * position, rotation and scale. It then passes the instance and the pool details to a linked
 * despawn action.
 */
using UnityEngine;

public class SAS_SpawnObject : Abstract_SAS_ScriptAction {
	
	public Transform transformPrefab;
	public bool reparent = false;
	public Transform parent;

	public SAS_DespawnObject despawner;
	
	public string poolName = "IngameMisc";
	
	public Vector3 position = Vector3.zero;
	public Vector3 rotation = Vector3.zero;
	public Vector3 scale = Vector3.one;
	
	private Transform inst;
	
	protected override void OnLaunch() {
					
		inst = PathologicalGames.PoolManager.Pools[poolName].Spawn(transformPrefab);
		
		if (inst != null) {
			if (reparent) {
				inst.parent = parent;
			}
			
			inst.localPosition = position;
			inst.localRotation = Quaternion.Euler(rotation);
			inst.localScale = scale;		
			
			if (despawner != null) {
				// The despawner is told about the reparenting so that it moves the instance back
				// under the pool group.
				despawner.reparented = reparent;
				despawner.poolName = poolName;
				despawner.inst = inst;
			}
		}
		
		Done();
	}	
}
