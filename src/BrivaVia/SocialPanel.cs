/*
 * Shows the social server's results as modal panels. Start subscribes to the server's
 * NewGameDetected and NewMessageDetected events and then starts a check. Each handler fills one
 * panel, hides the other and disables backgroundRaycasters so the UI behind stops taking input.
 * Hiding a panel turns those raycasters back on. The public tap handlers mark the current game or
 * message as resolved, open its link, or just close the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrivaVia {
	public class SocialPanel : MonoBehaviour {
		public GameObject gamePanel;
		public Image gameIcon;
		public Text gameName;
		public Text gameDescription;
		public Text gameLinkButtonText;
		public GameObject gameLinkRewardGO;
		public Text gameLinkRewardText;
		
		public GameObject messagePanel;
		public Text messageSubject;
		public Text messageBody;
		public GameObject messageLinkButton;
		public Text messageLinkButtonText;
		public GameObject messageLinkButtonReward;
		public Text messageLinkButtonRewardPrice;
		
		public GameObject messageGotItButton;
		public GameObject messageGotItButtonReward;
		public Text messageGotItButtonRewardPrice;
		
		public GameObject messageCancelButton;
		
		public GraphicRaycaster[] backgroundRaycasters;

		public int rewardMultiplier = 30;

		private void Start () {
			// The handlers are subscribed before CheckNewData runs, so no detection raised by the
			// check can be missed.
			Lantelin.Social.Server.NewGameDetected += HandleNewGameDetected;
			Lantelin.Social.Server.NewMessageDetected += HandleNewMessageDetected;
			
			Lantelin.Social.Server.CheckNewData ();
		}
		
		private void OnDestroy () {
			// Unsubscribing is skipped when Lantelin.Social or its Server is already null during
			// teardown.
			if (Lantelin.Social != null && Lantelin.Social.Server != null) {
				Lantelin.Social.Server.NewGameDetected -= HandleNewGameDetected;
				Lantelin.Social.Server.NewMessageDetected -= HandleNewMessageDetected;
			}
		}
		
		/// <summary>
		/// Each handler hides the other panel, so at most one panel is visible at a time.
		/// </summary>
		private void HandleNewGameDetected () {
			ShowNewGame ();
			HideMessage ();
			EnableBackgroundRaycasters (false);
		}
		
		private void HandleNewMessageDetected () {
			HideNewGame ();
			ShowMessage ();
			EnableBackgroundRaycasters (false);
		}
		
		private void ShowNewGame () {
			Texture2D tex = Lantelin.Social.Server.NewGame.Data.iconTexture;
			// Uses the whole icon texture with a centred pivot. iconTexture must be set, and
			// NewGame sets it before raising its event.
			gameIcon.sprite = Sprite.Create (tex, new Rect (0, 0, tex.width, tex.height), new Vector2 (0.5f, 0.5f));
			gameName.text = Lantelin.Social.Server.NewGame.Data.name;
			gameDescription.text = Lantelin.Social.Server.NewGame.Data.description;
			gameLinkButtonText.text = Lantelin.Social.Server.NewGame.Data.link_title;
			// The shown reward is rewardTier times rewardMultiplier; for example, tier 2 with the
			// default 30 shows 60.
			gameLinkRewardText.text = "" + (Lantelin.Social.Server.NewGame.Data.rewardTier * rewardMultiplier);
			gameLinkRewardGO.SetActive (Lantelin.Social.Server.NewGame.Data.useReward);
			
			gamePanel.SetActive (true);
		}
		
		private void HideNewGame () {
			gamePanel.SetActive (false);
			EnableBackgroundRaycasters (true);
		}
		
		/// <summary>
		/// The link opens first, and the version is then marked resolved so the same game is not
		/// offered again.
		/// </summary>
		public void NewGameLinkTapped () {
			Lantelin.Social.Server.NewGame.OpenNewGameLink ();
			Lantelin.Social.Server.NewGame.SetCurrentNewGameAsResolved ();
			HideNewGame ();
		}
		
		/// <summary>
		/// Cancel does not resolve the version, so the same game can reappear on a later check.
		/// </summary>
		public void NewGameCancelTapped () {
			HideNewGame ();
		}
		
		private void ShowMessage () {
			Messenger.MessageData message = Lantelin.Social.Server.MessageReceiver.CurrentMessenger.Data;
			
			messageSubject.text = message.subject;
			messageBody.text = message.body;
			
			// A linked message gets a link button and a cancel button. Otherwise there is a single
			// Got It button and no way to cancel.
			if (message.useLink) {
				messageLinkButton.SetActive (true);
				messageGotItButton.SetActive (false);
				
				messageCancelButton.SetActive (true);
				
				messageLinkButtonText.text = message.link_title;
				messageLinkButtonReward.SetActive (message.useReward);
				messageLinkButtonRewardPrice.text = "" + (message.rewardTier * rewardMultiplier);
			} else {
				messageLinkButton.SetActive (false);
				messageGotItButton.SetActive (true);
				
				messageCancelButton.SetActive (false);
				
				messageGotItButtonReward.SetActive (message.useReward);
				messageGotItButtonRewardPrice.text = "" + (message.rewardTier * rewardMultiplier);
			}
			
			messagePanel.SetActive (true);
		}
		
		private void HideMessage () {
			messagePanel.SetActive (false);
			EnableBackgroundRaycasters (true);
		}
		
		/// <summary>
		/// The message is resolved before the link opens, and the link opens only when useLink is
		/// set. That lets Got It reuse this handler.
		/// </summary>
		public void MessageLinkTapped () {
			Lantelin.Social.Server.MessageReceiver.CurrentMessenger.SetCurrentMessageAsResolved ();
			HideMessage ();
			
			if (Lantelin.Social.Server.MessageReceiver.CurrentMessenger.Data.useLink) {
				Lantelin.Social.Server.MessageReceiver.CurrentMessenger.OpenMessageLink ();
			}
		}
		
		public void MessageGotItTapped () {
			MessageLinkTapped ();
		}
		
		public void MessageCancelTapped () {
			HideMessage ();
		}

		private void EnableBackgroundRaycasters (bool enable) {
			foreach (GraphicRaycaster toEnable in backgroundRaycasters) {
				toEnable.enabled = enable;
			}
		}
	}
}
