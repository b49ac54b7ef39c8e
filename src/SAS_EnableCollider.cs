/*
 * Script action that sets its collider's enabled flag to shouldEnable and then finishes at once.
 */
using UnityEngine;

public class SAS_EnableCollider : Abstract_SAS_ScriptAction {
	
	public Collider colliderToEnable;
	public bool shouldEnable = true;
	
	protected override void OnLaunch() {
		
		colliderToEnable.enabled = shouldEnable;
		
		Done();
	}
}
