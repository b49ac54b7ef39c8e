/*
 * Holds the social and store links and opens them with Application.OpenURL. Each Can method only
 * checks that its link string is not null or empty. GoToUrl repeats that check, so a GoTo call on
 * an empty link does nothing. The more-games link always resolves to googlePlay_MoreGames.
 */
using UnityEngine;

namespace BrivaVia {
	public class SocialManager : MonoBehaviour {
		public SocialServer Server;

		public string twitterUrl = "http://twitter.com/ExampleStudio";
		public string facebookUrl = "http://www.facebook.com/pages/Example-Studio/000000000000000";
		public string webUrl = "http://www.studio.example";
		public string iOS_MoreGames = "https://itunes.apple.com/tj/artist/example-studio/id000000000";
		public string googlePlay_MoreGames = "https://play.google.com/store/apps/developer?id=Example+Studio";
		
		public bool CanGoToTwitter () {
			return CanGoUrl (twitterUrl);
		}
		
		public bool CanGoToFacebook () {
			return CanGoUrl (facebookUrl);
		}
		
		public bool CanGoToWeb () {
			return CanGoUrl (webUrl);
		}

		public bool CanGoToMoreGames () {
			return CanGoUrl (GetMoreGamesLink ());
		}
		
		private bool CanGoUrl (string url) {
			return (!string.IsNullOrEmpty (url));
		}
		
		public void GoToTwitter () {
			GoToUrl (twitterUrl);
		}
		
		public void GoToFacebook () {
			GoToUrl (facebookUrl);
		}
		
		public void GoToWeb () {
			GoToUrl (webUrl);
		}

		public void GoToMoreGames () {
			GoToUrl (GetMoreGamesLink ());
		}
		
		/// <summary>
		/// This returns the Google Play address on every platform, so CanGoToMoreGames and
		/// GoToMoreGames both use it.
		/// </summary>
		private string GetMoreGamesLink () {
			return googlePlay_MoreGames;
		}

		private void GoToUrl (string url) {
			if (CanGoUrl (url)) {
				Application.OpenURL (url);
			}
		}
	}
}
