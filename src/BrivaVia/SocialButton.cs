/*
 * Opens every destination whose flag is set, checking each through Lantelin.Social first. Several
 * flags may be on at once, so one tap can open several links.
 */
using UnityEngine;

using BrivaVia;

namespace BrivaVia {
	public class SocialButton : MonoBehaviour {
		public bool twitter = true;
		public bool facebook = false;
		public bool web = false;
		public bool moreGames = false;

		public void Tapped () {
			if (twitter && Lantelin.Social.CanGoToTwitter ()) {
				Lantelin.Social.GoToTwitter ();
			}
			if (facebook && Lantelin.Social.CanGoToFacebook ()) {
				Lantelin.Social.GoToFacebook ();
			}
			if (web && Lantelin.Social.CanGoToWeb ()) {
				Lantelin.Social.GoToWeb ();
			}
			if (moreGames && Lantelin.Social.CanGoToMoreGames ()) {
				Lantelin.Social.GoToMoreGames ();
			}
		}
	}
}
