/*
 * Base for components that launch their assigned script action through TriggerAction.
 */
using UnityEngine;

public class Abstract_SAS_Trigger : MonoBehaviour {
	
	public Abstract_SAS_ScriptAction action;
	
	protected void TriggerAction() {	
		action.Launch();
	}
}
