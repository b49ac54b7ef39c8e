/*
 * Script action that posts its named notification through the default center, with its own
 * GameObject as sender, then finishes.
 */
using UnityEngine;

public class SAS_PostNotification : Abstract_SAS_ScriptAction {
	
	public string notificationName;
		
	protected override void OnLaunch() {
		
		// An empty name skips the post but still finishes.
		if (!string.IsNullOrEmpty(notificationName)) {
			NotificationCenter.DefaultCenter.PostNotification(gameObject, notificationName);
		}
		
		Done();
	}	
}
