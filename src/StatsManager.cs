/*
 * Resets stats by broadcasting SM_ResetDaily or SM_ResetOverAll to every component on this
 * GameObject and its children. DontRequireReceiver lets objects without those methods ignore the
 * message.
 */
using UnityEngine;

using BrivaVia;

public class StatsManager : MonoBehaviour {
	public Stat_Int KilledEnemies;
	public Stat_Int LootedGold;
	public Stat_Int LootedGems;
	public Stat_Int KeysFound;
	public Stat_Bool Dungeon5Beaten;
	public Stat_Bool Dungeon10Beaten;
	public Stat_Bool Dungeon15Beaten;
	
	public void ResetDaily () {
		BroadcastMessage ("SM_ResetDaily", SendMessageOptions.DontRequireReceiver);
	}
	
	public void ResetOverall () {
		BroadcastMessage ("SM_ResetOverAll", SendMessageOptions.DontRequireReceiver);
	}
	
	public void ResetAll () {
		ResetDaily ();
		ResetOverall ();
	}
}
