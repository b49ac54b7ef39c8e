/*
 * Script action that moves its own transform to the world position of targetPosition, then
 * finishes.
 */
using UnityEngine;

public class SAS_SetPosition : Abstract_SAS_ScriptAction {
	
	public Transform targetPosition;
	
	protected override void OnLaunch() {
		
		transform.position = targetPosition.position;
		Done();
	}	
}
