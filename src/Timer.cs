using UnityEngine;

/// <summary>
/// Counts the time it is updated with while active and raises TimeIsUpEvent once the count reaches
/// Time; with AutoOff it then turns itself off, otherwise it counts the next period.
/// </summary>
public class Timer {

	public float Time;
	public bool AutoOff;
	public bool Active;
	public MonoBehaviour UpdatingMono;

	public event System.Action TimeIsUpEvent;

	private float count;

	public void ResetTime () {
		count = 0.0f;
	}

	public void Update (float tpf) {
		if (!Active) {
			return;
		}

		count += tpf;
		if (count >= Time) {
			// Switched before raising, so a listener may start the timer again.
			if (AutoOff) {
				Active = false;
			} else {
				ResetTime ();
			}
			if (TimeIsUpEvent != null) {
				TimeIsUpEvent ();
			}
		}
	}
}
