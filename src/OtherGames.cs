/*
 * Holds game entries set in the inspector and returns the first whose id equals the given string,
 * or null if none does.
 */
using UnityEngine;

public class OtherGames : MonoBehaviour {

	public GameConfig[] gameConfigs;

	public GameConfig GetGameConfig(string gameID)
	{
		foreach(GameConfig g in gameConfigs)
		{
			if(gameID.Equals(g.id))
				return g;
		}
		return null;
	}

	[System.Serializable]
	public class GameConfig{

		public Sprite icon;
		public string id = string.Empty;
		public string name = string.Empty;
	}
	
}
