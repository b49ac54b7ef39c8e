/*
 * Script action that destroys its target GameObject, when one is set, and then finishes.
 */
using UnityEngine;

public class SAS_DestroyObject : Abstract_SAS_ScriptAction {
	
	public GameObject inst;
	
	protected override void OnLaunch() {
		
		if (inst != null) {
			Destroy(inst);
		}
		
		Done();
	}
}
