/*
 * Script action that activates or deactivates a GameObject according to shouldEnable, then
 * finishes.
 */
using UnityEngine;

public class SAS_EnableObject : Abstract_SAS_ScriptAction {
	
	public GameObject objectToEnable;
	public bool shouldEnable = true;
	
	protected override void OnLaunch() {
		
		objectToEnable.SetActive(shouldEnable);
		
		Done();
	}
}
