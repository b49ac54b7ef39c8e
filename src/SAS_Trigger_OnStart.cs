/*
 * Launches its script action once, from this component's Start.
 */
using UnityEngine;

public class SAS_Trigger_OnStart : Abstract_SAS_Trigger {
	
	private void Start() {
		
		TriggerAction();
	}
}
