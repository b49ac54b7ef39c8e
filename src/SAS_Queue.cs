/*
 * Script action that runs its actions one after another. Each starts once the previous one raises
 * Done or Stopped, and the queue finishes after the last.
 */
using UnityEngine;

public class SAS_Queue : Abstract_SAS_ScriptAction {
		
	public Abstract_SAS_ScriptAction[] queue;
	
	private Abstract_SAS_ScriptAction actualAction;
	
	private int index;
	
	protected override void OnLaunch() {	
		// Resetting the index means every launch replays the whole queue from the start.
		index = 0;		
		LaunchNextAction();
	}
	
	private void LaunchNextAction() {
		// An empty queue finishes at once, because 0 is not below a length of 0.
		if (index < queue.Length) {
			
			actualAction = queue[index];
			
			index++;
			
			// Handlers are attached for each run and removed as soon as the child ends, so the
			// child's later events don't advance this queue.
			actualAction.OnDone += ActionDone;
			actualAction.OnStopped += ActionStopped;
				
			actualAction.Launch();
		} else {
			Done();
		}	
	}
		
	private void ActionDone(I_SAS_ScriptAction action) {
		
		action.OnDone -= ActionDone;
		action.OnStopped -= ActionStopped;
		
		LaunchNextAction();
	}
	
	private void ActionStopped(I_SAS_ScriptAction action) {
		
		action.OnDone -= ActionDone;
		action.OnStopped -= ActionStopped;
		
		LaunchNextAction();
	}
		
	protected override void OnStop () {
		if (actualAction != null) {
			actualAction.OnDone -= ActionDone;
			actualAction.OnStopped -= ActionStopped;
			actualAction.Stop();
		}		
	}
}
