/*
 * Tracks a boolean stat with daily and overall flags, loaded lazily and saved after every change.
 * The keys include the GameObject name, so two stats on objects with the same name share storage.
 */
using UnityEngine;

using BrivaVia;

public class Stat_Bool : MonoBehaviour {
	private bool value_daily;
	public bool Daily {
		get {
			Initialize ();
			return value_daily;
		}
	}

	private bool value_overall;
	public bool Overall {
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
	
	public void SetTrue () {
		Initialize ();
		
		value_daily = true;
		value_overall = true;
		
		Save ();
	}
	
	/// <summary>
	/// This method is private but is still called by name through StatsManager's BroadcastMessage,
	/// so renaming it breaks the daily reset.
	/// </summary>
	private void SM_ResetDaily () {
		Initialize ();
		value_daily = false;
		Save ();
	}
	
	/// <summary>
	/// The broadcast string must match this method name exactly, including the capital A in
	/// OverAll.
	/// </summary>
	private void SM_ResetOverAll () {
		Initialize ();
		value_overall = false;
		Save ();
	}
	
	private void Save () {
		// Both flags are always written together, even when only one has changed.
		Lantelin.Saver.Lantelin.Save (value_daily, ("Stats." + name + ".daily"));
		Lantelin.Saver.Lantelin.Save (value_overall, ("Stats." + name + ".overall"));
	}
	
	private void Load () {
		string tag_daily = "Stats." + name + ".daily";
		if (Lantelin.Saver.Lantelin.Exists (tag_daily)) {
			value_daily = Lantelin.Saver.Lantelin.Load <bool> (tag_daily);
		}
		string tag_overall = "Stats." + name + ".overall";
		if (Lantelin.Saver.Lantelin.Exists (tag_overall)) {
			value_overall = Lantelin.Saver.Lantelin.Load <bool> (tag_overall);
		}
	}
}
