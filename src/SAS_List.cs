/*
 * Script action that launches every listed action at once and raises its own Done whenever a
 * listened-to child finishes.
 */
using UnityEngine;

public class SAS_List : Abstract_SAS_ScriptAction {
	
	public Abstract_SAS_ScriptAction[] actions;
	public bool[] shouldListen;
	
	protected override void OnInit () {
		
		// Arrays of different lengths leave no child subscribed, so the list then never raises
		// Done.
		if (actions.Length != shouldListen.Length) {
			Debug.LogError("SAS_List corrupted! # of actions: " + actions.Length + ", # of shouldListen: " + shouldListen.Length);
			return;
		}
		
		for (int i = 0; i < actions.Length; i++) {
			
			// With several listened children, Done is raised once for each child that finishes.
			if (shouldListen[i]) {
				actions[i].OnDone += ActionDone;
			}
			
		}
	}
	
	private void ActionDone(I_SAS_ScriptAction action) {
		Done();	
	}

	protected override void OnLaunch() {

		foreach (Abstract_SAS_ScriptAction action in actions) {
			action.Launch();
		}
	}
	
	protected override void OnStop () {
		
		foreach (Abstract_SAS_ScriptAction action in actions) {
			action.OnDone -= ActionDone;
			action.Stop();
		}
	}
}
