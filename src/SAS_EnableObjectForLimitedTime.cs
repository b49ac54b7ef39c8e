/*
 * Script action that shows an object for a given time. On first init it builds an enable, wait and
 * disable queue from components it adds to its own GameObject. Launching starts that queue, and
 * the action finishes when the queue does. Stopping halts the queue and hides the object.
 */
using UnityEngine;

public class SAS_EnableObjectForLimitedTime : Abstract_SAS_ScriptAction {
	
	public GameObject objectToEnable;
	public float duration = 1.0f;
	
	private SAS_Queue queue;
	private SAS_Wait waitAction;
	private SAS_EnableObject enableAction;
	private SAS_EnableObject disableAction;
	
	protected override void OnInit () {
		
		// With no target set, the action's own GameObject is shown and hidden.
		if (objectToEnable == null) {
			objectToEnable = gameObject;	
		}
		
		queue = gameObject.AddComponent<SAS_Queue>();
		
		enableAction = gameObject.AddComponent<SAS_EnableObject>();
		waitAction = gameObject.AddComponent<SAS_Wait>();
		disableAction = gameObject.AddComponent<SAS_EnableObject>();
		
		enableAction.objectToEnable = objectToEnable;
		enableAction.shouldEnable = true;
		
		// duration is copied only at init, so later edits to duration do not reach the wait.
		waitAction.time = duration;
		
		disableAction.objectToEnable = objectToEnable;
		disableAction.shouldEnable = false;
		
		queue.queue = new Abstract_SAS_ScriptAction[3] {
			enableAction,
			waitAction,
			disableAction,
		};
		
		queue.OnDone += QueueDone;
	}
	
	protected override void OnLaunch() {
		queue.Launch();
	}
	
	private void QueueDone(I_SAS_ScriptAction action) {

		Done();
	}
	
	protected override void OnStop () {
		queue.Stop();		
		objectToEnable.SetActive(false);
	}
}
