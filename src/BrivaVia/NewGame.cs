/*
 * Fetches a JSON description of a promoted game from masterUrl, decides whether to offer it, and
 * reports the result through NewGameDetected or NoGameDetected. CheckNewGame starts a coroutine
 * that parses the text into a NewGameData and runs it through a chain of filters: validity, a
 * version newer than the last resolved one, a gameID different from this game's, test mode, then
 * platform. Each filter failure, parse failure or empty response logs and raises NoGameDetected.
 * Success downloads the icon first and then raises NewGameDetected. The last resolved version is
 * loaded lazily and saved at once, and only SetCurrentNewGameAsResolved advances it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace BrivaVia
{
	public class NewGame : MonoBehaviour {
		private NewGameData data;
		public NewGameData Data {
			get { return data;}
			private set { data = value; }
		}

		/// <summary>
		/// This is 0 when nothing has been saved, so on a first run any entry with version 1 or
		/// higher passes the version filter.
		/// </summary>
		private int lastResolvedVersion;
		/// <summary>
		/// Reading runs a one-time Load before returning the value. Writing saves at once, so a
		/// resolved version persists across sessions.
		/// </summary>
		private int LastResolvedVersion {
			get {
				Initialize ();
				return lastResolvedVersion;
			}
			set {
				lastResolvedVersion = value;
				Save ();
			}
		}
		
		private bool initialized;
		private void Initialize () {
			if (!initialized) {
				initialized = true;
				Load ();
			}
		}

		public event Action NewGameDetected;
		public event Action NoGameDetected;
	
		public string gameID = "DL";
		public string masterUrl = "http://www.studio.example/Skorepina/NewGame/master.txt";
	
		public void CheckNewGame () {
			Debug.Log ("This device ID: " + SystemInfo.deviceUniqueIdentifier);
			StartCoroutine (CheckNewGameCoroutine ());
		}
	
		/// <summary>
		/// Data is replaced on each successful parse, so listeners always read the entry from the
		/// latest check.
		/// </summary>
		private IEnumerator CheckNewGameCoroutine () {
			WWW www = new WWW (masterUrl);
			yield return www;

			// An empty or null response text goes to the final else branch and counts as no game.
			if (!string.IsNullOrEmpty (www.text)) {
				bool success = false;
				object outputValue = easy.JSON.JsonDecode (www.text, ref success);

				if (success) {
					Hashtable ht = (Hashtable) outputValue;

					// Every key read below must be present in the JSON and have the type it is
					// cast to.
					Data = new NewGameData ();
					Data.version = (int)ht ["version"];
					Data.valid = (bool)ht ["valid"];
					Data.testMode = (bool)ht ["testMode"];
					Data.SetTestDevices ((ArrayList)ht ["testDevices"]);
					Data.gameID = ht ["gameID"].ToString ();
					Data.name = ht["name"].ToString ();
					Data.description = ht["description"].ToString ();
					Data.link_title = ht["link_title"].ToString ();
					Data.link_iOS = ht["link_iOS"].ToString ();
					Data.link_GooglePlay = ht["link_GooglePlay"].ToString ();
					Data.link_other = ht["link_other"].ToString ();
					Data.useReward = (bool)ht ["useReward"];
					Data.rewardTier = (int)ht ["rewardTier"];
					Data.SetPlatforms ((ArrayList)ht ["platforms"]);

					// Check the validity of the new game,
					if (Data.valid) {
						//	and the test mode. A test new game should appears only to test device owners.
						
						// Check the new version of the new game.
						if (LastResolvedVersion < Data.version) {
						
							// If the game uses the same ID don't show it as a new game.
							if (!gameID.Equals(Data.gameID)) {
								if (TestModePass ()) {
									// Check the platform compatibility of the game.
									if (PlatformPass ()) {
										// Get the icon of the new game.
										WWW wwwIcon = new WWW (ht ["icon"].ToString ());
										// The icon must finish downloading before NewGameDetected
										// fires, because SocialPanel builds a sprite from
										// iconTexture as soon as it is notified.
										yield return wwwIcon;
										Data.iconTexture = wwwIcon.texture;
										
										// Notify the new game detection.
										if (NewGameDetected != null) {
											NewGameDetected ();
										}
									} else {
										Debug.Log ("NewGame: Filtered by Platform");
										if (NoGameDetected != null) {
											NoGameDetected ();
										}
									}
								} else {
									Debug.Log ("NewGame: Filtered by TestMode");
									if (NoGameDetected != null) {
										NoGameDetected ();
									}
								}
							} else {
								Debug.Log ("NewGame: Filtered by GameID");
								if (NoGameDetected != null) {
									NoGameDetected ();
								}
							}
						} else {
							Debug.Log ("NewGame: Filtered by version");
							if (NoGameDetected != null) {
								NoGameDetected ();
							}
						}
					} else {
						Debug.Log ("NewGame: Filtered by validity");
						if (NoGameDetected != null) {
							NoGameDetected ();
						}
					}
				} else {
					Debug.LogWarning ("JSON file can not be parsed! Text: " + www.text);
					if (NoGameDetected != null) {
						NoGameDetected ();
					}
				}
			} else {
				Debug.LogWarning ("Text is null at " + masterUrl);
				if (NoGameDetected != null) {
					NoGameDetected ();
				}
			}
		}

		/// <summary>
		/// This is an exact, case-sensitive match of GetPlatformID against each listed platform. An
		/// empty platforms list never passes.
		/// </summary>
		private bool PlatformPass () {
			string currentPlatformID = GetPlatformID ();
			foreach (string platformID in Data.platforms) {
				if (currentPlatformID.Equals(platformID)) {
					return true;
				}
			}

			return false;
		}

		private string GetPlatformID () {
			return "Android";
		}

		/// <summary>
		/// A non-test entry passes on every device. A test entry passes only when this device's
		/// unique identifier appears in testDevices.
		/// </summary>
		private bool TestModePass () {
			return (!Data.testMode || IsThisDeviceTestDevice ());
		}

		private bool IsThisDeviceTestDevice () {
			string deviceID = SystemInfo.deviceUniqueIdentifier;
			foreach (string device in Data.testDevices) {
				if (deviceID.Equals (device)) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Records the current version as resolved, so later checks filter this version and every
		/// lower one. Data is null until a check has parsed successfully.
		/// </summary>
		public void SetCurrentNewGameAsResolved () {
			LastResolvedVersion = Data.version;
		}

		/// <summary>
		/// GetNewGameLink returns the Google Play link. Nothing opens when that link is null or
		/// empty.
		/// </summary>
		public void OpenNewGameLink () {
			if (!string.IsNullOrEmpty (GetNewGameLink ())) {
				Application.OpenURL (GetNewGameLink ());
			}
		}

		private string GetNewGameLink () {
			return Data.link_GooglePlay;
		}
		
		/// <summary>
		/// Save and Load must use the same key, or the resolved version would reset to 0 on the
		/// next launch.
		/// </summary>
		private void Save () {
			Lantelin.Saver.Lantelin.Save (lastResolvedVersion, "Social.NewGame.lastResolvedVersion");
		}
		
		private void Load () {
			if (Lantelin.Saver.Lantelin.Exists ("Social.NewGame.lastResolvedVersion")) {
				lastResolvedVersion = Lantelin.Saver.Lantelin.Load<int> ("Social.NewGame.lastResolvedVersion");
			}
		}
		
		/* ====================================================================================================== */
		public class NewGameData {
			public int version;
			public bool valid;
			public bool testMode;
			public string[] testDevices;
			public string gameID;
			public string name;
			public string description;
			public string link_title;
			public string link_iOS;
			public string link_GooglePlay;
			public string link_other;
			public Texture2D iconTexture;
			public bool useReward;
			public int rewardTier;
			public string[] platforms;

			/// <summary>
			/// Copies each element's ToString into a new array. An empty list gives an empty array,
			/// which no device ID matches.
			/// </summary>
			public void SetTestDevices (ArrayList testDevicesArrayList) {
				testDevices = new string [testDevicesArrayList.Count];
				for (int i = 0; i < testDevicesArrayList.Count; i ++) {
					testDevices[i] = testDevicesArrayList[i].ToString ();
				}
			}

			public void SetPlatforms (ArrayList platformsArrayList) {
				platforms = new string [platformsArrayList.Count];
				for (int i = 0; i < platformsArrayList.Count; i ++) {
					platforms[i] = platformsArrayList[i].ToString ();
				}
			}
		}
	}
}
