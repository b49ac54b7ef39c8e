using System;
using System.Collections;
using UnityEngine;

namespace BrivaVia {
	/// <summary>
	/// Checks its messengers in order; the first with a new message becomes CurrentMessenger and
	/// NewMessageDetected is raised. Nothing is raised when none has one.
	/// </summary>
	public class MessageReceiver : MonoBehaviour {
		public Messenger[] messengers;

		public event Action NewMessageDetected;

		public Messenger CurrentMessenger { get; private set; }

		public void CheckNewMessages () {
			StartCoroutine (CheckNewMessagesCoroutine ());
		}

		private IEnumerator CheckNewMessagesCoroutine () {
			foreach (Messenger messenger in messengers) {
				// Runs the messenger's check inside this coroutine, waiting on what it waits on.
				IEnumerator check = messenger.CheckNewMessageCoroutine ();
				while (check.MoveNext ()) {
					yield return check.Current;
				}

				if (messenger.HasNewMessage) {
					CurrentMessenger = messenger;
					if (NewMessageDetected != null) {
						NewMessageDetected ();
					}
					yield break;
				}
			}
		}
	}
}
