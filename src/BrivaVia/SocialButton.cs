using UnityEngine;

using BrivaVia;

namespace BrivaVia {
	public class SocialButton : MonoBehaviour {
		public bool twitter = true;
		public bool facebook = false;
		public bool web = false;
		public bool moreGames = false;

		public void Tapped () {
			if (twitter && Skorepina.Social.CanGoToTwitter ()) {
				Skorepina.Social.GoToTwitter ();
			}
			if (facebook && Skorepina.Social.CanGoToFacebook ()) {
				Skorepina.Social.GoToFacebook ();
			}
			if (web && Skorepina.Social.CanGoToWeb ()) {
				Skorepina.Social.GoToWeb ();
			}
			if (moreGames && Skorepina.Social.CanGoToMoreGames ()) {
				Skorepina.Social.GoToMoreGames ();
			}
		}
	}
}
