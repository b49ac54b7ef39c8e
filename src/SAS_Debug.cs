/*
 * Script action that writes its message to the Unity console at the chosen level and then finishes
 * at once.
 */
using UnityEngine;

public class SAS_Debug : Abstract_SAS_ScriptAction {
	
	public enum DEBUG_LEVEL {
		INFO, WARNING, ERROR
	}
	
	public DEBUG_LEVEL level;
	public string message = "debug message";
	
	protected override void OnLaunch() {
		
		switch (level) {
			case DEBUG_LEVEL.INFO: {
				Debug.Log(message);
				break;
			}
			case DEBUG_LEVEL.WARNING: {
				Debug.LogWarning(message); 
				break;
			}
			case DEBUG_LEVEL.ERROR: {
				Debug.LogError(message);
				break;
			}
			// Reached only when level holds a value outside the three named members.
			default: {
				Debug.LogWarning("Unknown DEBUG_LEVEL: " + level.ToString() + ". Message: " + message);
				break;	
			}
		}
		
		// Done is raised inside OnLaunch, so OnDone listeners run before Launch raises OnLaunched.
		Done();
	}
}
