/*
 * Launches its script action when the component is enabled, disabled, or both, as chosen by its
 * two flags.
 */
using UnityEngine;

public class SAS_Trigger_OnEnabled : Abstract_SAS_Trigger {
	
	public bool onEnabled = true;
	public bool onDisabled = false;
	
	private void OnEnable() {
		if (onEnabled) {
			TriggerAction();	
		}
	}
	
	private void OnDisable() {
		if (onDisabled) {
			TriggerAction();	
		}
	}
}
