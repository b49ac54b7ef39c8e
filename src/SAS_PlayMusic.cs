/*
 * Script action that does no work on launch and finishes at once.
 */
using UnityEngine;

public class SAS_PlayMusic : Abstract_SAS_ScriptAction {
	
	protected override void OnLaunch() {
	
		Done();
	}	
}
