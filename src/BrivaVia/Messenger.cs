/*
 * Fetches one message from its master URL, decodes the JSON into MessageData and flags it as new
 * when it is valid and newer than the last version resolved. The last resolved version is loaded
 * from the saver on first read and saved on every write, under a key built from the GameObject's
 * name. Messengers that share a name therefore share that version.
 */
using System.Collections;
using UnityEngine;

namespace BrivaVia {
	/// <summary>
	/// Fetches a message from its master file and remembers, under its GameObject's name, the last
	/// version resolved, so a resolved message is not shown again.
	/// </summary>
	public class Messenger : MonoBehaviour {
		private MessageData data;
		public MessageData Data {
			get { return data; }
			private set { data = value; }
		}

		/// <summary>
		/// True after CheckNewMessageCoroutine found a valid message newer than the last resolved one.
		/// </summary>
		public bool HasNewMessage { get; private set; }

		private int lastResolvedVersion;
		private int LastResolvedVersion {
			get {
				// Loading happens on first read, so nothing touches the saver until a check or a
				// resolve needs it.
				Initialize ();
				return lastResolvedVersion;
			}
			set {
				lastResolvedVersion = value;
				// Every write is saved at once.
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

		public string masterUrl = "http://www.studio.example/Skorepina/Messenger/master.txt";

		public IEnumerator CheckNewMessageCoroutine () {
			// The flag is cleared first, so a failed download or parse leaves it false.
			HasNewMessage = false;

			WWW www = new WWW (masterUrl);
			yield return www;

			if (!string.IsNullOrEmpty (www.text)) {
				bool success = false;
				object outputValue = easy.JSON.JsonDecode (www.text, ref success);

				if (success) {
					Hashtable ht = (Hashtable) outputValue;

					Data = new MessageData ();
					Data.version = (int)ht ["version"];
					Data.valid = (bool)ht ["valid"];
					Data.subject = ht ["subject"].ToString ();
					Data.body = ht ["body"].ToString ();
					Data.useLink = (bool)ht ["useLink"];
					Data.link_title = ht ["link_title"].ToString ();
					Data.link = ht ["link"].ToString ();
					Data.useReward = (bool)ht ["useReward"];
					Data.rewardTier = (int)ht ["rewardTier"];

					// With no saved version the last resolved is 0, so a valid version 1 counts as
					// new. With last resolved 3, version 4 is new and version 3 is not.
					HasNewMessage = Data.valid && LastResolvedVersion < Data.version;
				} else {
					Debug.LogWarning ("JSON file can not be parsed! Text: " + www.text);
				}
			} else {
				Debug.LogWarning ("Text is null at " + masterUrl);
			}
		}

		public void SetCurrentMessageAsResolved () {
			// Data is only set after a successful parse, so this needs a check to have succeeded
			// first.
			LastResolvedVersion = Data.version;
		}

		public void OpenMessageLink () {
			if (!string.IsNullOrEmpty (Data.link)) {
				Application.OpenURL (Data.link);
			}
		}

		private string LastResolvedVersionKey {
			get { return "Social.Messenger." + gameObject.name + ".lastResolvedVersion"; }
		}

		private void Save () {
			Lantelin.Saver.Lantelin.Save (lastResolvedVersion, LastResolvedVersionKey);
		}

		private void Load () {
			// Without a saved key the version stays at its default of 0.
			if (Lantelin.Saver.Lantelin.Exists (LastResolvedVersionKey)) {
				lastResolvedVersion = Lantelin.Saver.Lantelin.Load<int> (LastResolvedVersionKey);
			}
		}

		/* ====================================================================================================== */
		public class MessageData {
			public int version;
			public bool valid;
			public string subject;
			public string body;
			public bool useLink;
			public string link_title;
			public string link;
			public bool useReward;
			public int rewardTier;
		}
	}
}
