/*
 * Script action that finishes after time seconds, counted by a timer that Update advances every
 * frame.
 */
using UnityEngine;

public class SAS_Wait : Abstract_SAS_ScriptAction {
	
	public float time = 0.0f;
	
	private Timer timer;
	
	protected override void OnInit () {
		timer = new Timer();
		// time is read only at init, so later edits to the field do not change the wait.
		timer.Time = time;
		timer.AutoOff = true;
		timer.TimeIsUpEvent += Done;
		timer.Active = false;
		timer.UpdatingMono = this;
	}	
	
	protected override void OnUpdate (float tpf) {
		timer.Update(tpf);
	}
	
	protected override void OnLaunch() {
		// The timer is reset on each launch, so every run waits the full time.
		timer.ResetTime();
		timer.Active = true;
	}
	
	protected override void OnStop () {
		timer.Active = false;	
	}
}
