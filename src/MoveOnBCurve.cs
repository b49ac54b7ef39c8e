using UnityEngine;

/// <summary>
/// Moves its GameObject along a curve from minPosition to maxPosition at speed (curve parameter per
/// second), then raises MoveDone once and stops.
/// </summary>
public class MoveOnBCurve : MonoBehaviour {

	public AbstractBCurve curve;
	public float speed = 1.0f;
	public float minPosition = 0.0f;
	public float maxPosition = 1.0f;
	public bool automaticallyStart = false;
	public bool resetOnEnable = false;

	public event System.Action MoveDone;

	private float position;
	private bool waitingToStart;
	private bool moving;

	/// <summary>
	/// Puts the mover on go (the one already there if any) for curve; it starts on its next Update,
	/// so settings made after Begin apply to the move.
	/// </summary>
	public static MoveOnBCurve Begin (GameObject go, AbstractBCurve curve) {
		MoveOnBCurve mover = go.GetComponent<MoveOnBCurve> ();
		if (mover == null) {
			mover = go.AddComponent<MoveOnBCurve> ();
		}
		mover.curve = curve;
		mover.Restart ();
		mover.enabled = true;
		return mover;
	}

	private void Restart () {
		waitingToStart = true;
		moving = false;
	}

	private void OnEnable () {
		if (resetOnEnable) {
			Restart ();
		}
	}

	private void Update () {
		if (waitingToStart && automaticallyStart) {
			waitingToStart = false;
			moving = true;
			position = minPosition;
		}
		if (!moving) {
			return;
		}

		float step = speed * Time.deltaTime;
		if (maxPosition >= minPosition) {
			position = Mathf.Min (position + step, maxPosition);
		} else {
			position = Mathf.Max (position - step, maxPosition);
		}
		transform.position = curve.GetCurvePoint (position);

		if (position == maxPosition) {
			moving = false;
			if (MoveDone != null) {
				MoveDone ();
			}
		}
	}
}
