/*
 * Accumulates a float stat into a daily total and an overall total. Both load lazily from keys
 * built from the GameObject name and are saved after each change.
 */
using UnityEngine;

using BrivaVia;

public class Stat_Float : MonoBehaviour {
	private float value_daily;
	public float Daily {
		get {
			Initialize ();
			return value_daily;
		}
	}

	private float value_overall;
	public float Overall {
		get {
			Initialize ();
			return value_overall;
		}
	}

	private bool initialized;
	private void Initialize () {
		if (!initialized) {
			initialized = true;
			Load ();
		}
	}

	/// <summary>
	/// Adds the same amount to both totals; a negative amount lowers them.
	/// </summary>
	public void Add (float amount) {
		Initialize ();
		
		value_daily += amount;
		value_overall += amount;
		
		Save ();
	}

	/// <summary>
	/// Called only through StatsManager's BroadcastMessage, so the method name must stay the same.
	/// </summary>
	private void SM_ResetDaily () {
		Initialize ();
		value_daily = 0f;
		Save ();
	}

	/// <summary>
	/// Clears only the overall total and leaves the daily total as it is.
	/// </summary>
	private void SM_ResetOverAll () {
		Initialize ();
		value_overall = 0f;
		Save ();
	}

	private void Save () {
		Lantelin.Saver.Lantelin.Save (value_daily, ("Stats." + name + ".daily"));
		Lantelin.Saver.Lantelin.Save (value_overall, ("Stats." + name + ".overall"));
	}

	/// <summary>
	/// Missing keys leave the totals at 0.
	/// </summary>
	private void Load () {
		string tag_daily = "Stats." + name + ".daily";
		if (Lantelin.Saver.Lantelin.Exists (tag_daily)) {
			value_daily = Lantelin.Saver.Lantelin.Load <float> (tag_daily);
		}
		string tag_overall = "Stats." + name + ".overall";
		if (Lantelin.Saver.Lantelin.Exists (tag_overall)) {
			value_overall = Lantelin.Saver.Lantelin.Load <float> (tag_overall);
		}
	}
}
