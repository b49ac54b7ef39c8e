/*
 * Coordinates the new-game and message checks. CheckNewData wires the events once and asks NewGame
 * first. Only when NewGame reports no game does it ask MessageReceiver. A detection of either kind
 * sets a flag, and after that Initialize never clears it again. Later CheckNewData calls on this
 * component are then skipped, so at most one result is surfaced.
 */
using UnityEngine;
using System;

namespace BrivaVia {
	public class SocialServer : MonoBehaviour {
		public NewGame NewGame;
		public MessageReceiver MessageReceiver;
		public CustomData CustomData;
		public CodeRedeemer CodeRedeemer;
		
		private bool initialized;
		private void Initialize () {
			if (!initialized) {
				initialized = true;
				
				NewSocialServerDataDetected = false;
				NewGame.NewGameDetected += NewGameDetectedHandler;
				NewGame.NoGameDetected += NoGameDetectedHandler;
				MessageReceiver.NewMessageDetected += NewMessageDetectedHandler;
			}
		}
		
		public event Action NewGameDetected;
		public event Action NewMessageDetected;
		
		private bool NewSocialServerDataDetected { get; set; }
		
		private void NewGameDetectedHandler () {
			NewSocialServerDataDetected = true;
			
			if (NewGameDetected != null) {
				NewGameDetected ();
			}
		}

		private void NoGameDetectedHandler () {
			MessageReceiver.CheckNewMessages ();
		}

		private void NewMessageDetectedHandler () {
			NewSocialServerDataDetected = true;
			
			if (NewMessageDetected != null) {
				NewMessageDetected ();
			}
		}
		
		public void CheckNewData () {
			Initialize ();
			
			if (NewSocialServerDataDetected) {
				Debug.Log ("New social server data has been already detected. Skipping this detection.");
			} else {
				NewGame.CheckNewGame ();
			}
		}
	}
}
