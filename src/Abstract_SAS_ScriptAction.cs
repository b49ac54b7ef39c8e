using UnityEngine;

/// <summary>
/// Base for chainable actions: Launch runs OnLaunch and fires OnLaunched, and each subclass calls
/// Done when finished so chains can move on.
/// </summary>
public abstract class Abstract_SAS_ScriptAction : MonoBehaviour, I_SAS_ScriptAction {
	
	#region Observable Section
	public event System.Action<I_SAS_ScriptAction> OnDone;
	public event System.Action<I_SAS_ScriptAction> OnLaunched;
	public event System.Action<I_SAS_ScriptAction> OnStopped;
	#endregion
	
	private bool initialized = false;
	
	void Start() {
		TryInit();
	}
	
	/*
	 * Inits action if it hasn't been already. Called from multiple places.  
	 */
	private void TryInit() {
		if (!initialized) {
			OnInit();
			initialized = true;	
		}
	}
	
	void Update() {
		OnUpdate(Time.deltaTime);
	}
	
	void OnDestroy() {
		OnMyDestroy();
	}
				
	public void Launch() {
		// Launch may come before this object's Start, so initialization has to happen here too.
		TryInit();
		OnLaunch();
		TriggerLaunched();
	}
	
	public void Stop() {
		OnStop();
		TriggerStopped();
	}
	
	/// <summary>
	/// OnDone fires synchronously, so listeners such as a queue may launch the next action before
	/// Done returns.
	/// </summary>
	protected void Done() {
		TriggerDone();
	}
	
	protected abstract void OnLaunch();
	
	/*
	 * Called once when the action should be initialized. This is called as soon as possible on the first 
	 * occurence out of these two: on SAS action object's Start or on the Launch.
	 */	
	protected virtual void OnInit() {}
	
	protected virtual void OnUpdate(float tpf) {}
	protected virtual void OnStop() {}
	protected virtual void OnMyDestroy() {}
	
	#region Observable Section Trigger Functions
	private void TriggerDone() {
		if (OnDone != null) {
			OnDone(this);
		}
	}
	
	private void TriggerLaunched() {
		if (OnLaunched != null) {
			OnLaunched(this);
		}
	}
	
	private void TriggerStopped() {
		if (OnStopped != null) {
			OnStopped(this);
		}
	}
	#endregion
}
