using UnityEngine;

public class SAS_MoveOnBCurve : Abstract_SAS_ScriptAction {

	public GameObject go;
	public AbstractBCurve bCurve;	
	public float speed = 1.0f;
	public float fromCurvePosition = 0.0f;
	public float toCurvePosition = 1.0f;

	private MoveOnBCurve mover;
	
	protected override void OnLaunch() {
		
		// Mover settings are applied after Begin, so they depend on Begin not moving before this
		// frame's update.
		mover = MoveOnBCurve.Begin(go, bCurve);
		mover.speed = speed;
		mover.minPosition = fromCurvePosition;
		mover.maxPosition = toCurvePosition;
		mover.automaticallyStart = true;
		mover.resetOnEnable = true;
		// Begin may return the mover of an earlier launch, so its Done handler is not added twice.
		mover.MoveDone -= Done;
		mover.MoveDone += Done;
	}
	
	protected override void OnStop () {
		
		// Only disables the mover; OnStopped is fired by the base, not OnDone.
		mover.enabled = false;	
	}
}
