/*
 * Script action that calls a named method by SendMessage on its target, or on its own GameObject
 * when none is set.
 */
using UnityEngine;

public class SAS_SendMessage : Abstract_SAS_ScriptAction {
	
	public GameObject target;
	public string methodName;
	
	protected override void OnLaunch() {
		
		// The fallback is stored, so later launches keep that target.
		if (target == null) {
			target = gameObject;
		}
		
		if (!string.IsNullOrEmpty(methodName)) {
			target.SendMessage(methodName);
		}
		
		Done();
	}	
}
