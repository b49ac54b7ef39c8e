/*
 * Accumulates an integer stat into a daily total and an overall total. Both load lazily from keys
 * built from the GameObject name and are saved after every Add or reset.
 */
using UnityEngine;

using BrivaVia;


public class Stat_Int : MonoBehaviour {
	private int value_daily;
	public int Daily {
		get {
			Initialize ();
			return value_daily;
		}
	}

	private int value_overall;
	public int Overall {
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
	public void Add (int amount) {
		Initialize ();
		
		value_daily += amount;
		value_overall += amount;
		
		Save ();
	}

	/// <summary>
	/// Called by name through StatsManager's BroadcastMessage, so renaming it stops the reset from
	/// reaching it.
	/// </summary>
	private void SM_ResetDaily () {
		Initialize ();
		value_daily = 0;
		Save ();
	}

	private void SM_ResetOverAll () {
		Initialize ();
		value_overall = 0;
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
			value_daily = Lantelin.Saver.Lantelin.Load <int> (tag_daily);
		}
		string tag_overall = "Stats." + name + ".overall";
		if (Lantelin.Saver.Lantelin.Exists (tag_overall)) {
			value_overall = Lantelin.Saver.Lantelin.Load <int> (tag_overall);
		}
	}
}
