/*
 * Opens a store page for rating the app and remembers whether the player has rated it.
 * AlreadyRated is loaded lazily and saved on change under one fixed key, so every RateMe object
 * shares it. Both availability and the opened URL come from GetLink, which returns
 * GooglePlay_link.
 */
using UnityEngine;

namespace BrivaVia
{
    public class RateMe : MonoBehaviour
    {
        public string iOS_link = string.Empty;
        public string GooglePlay_link = string.Empty;

        public bool AlreadyRated {
            get {
                Initialize();
                return alreadyRated;
            }
            set {
                Initialize();
                if (alreadyRated != value) {
                    alreadyRated = value;
                    Save();
                }
            }
        }

        public bool IsRateMeAvailable {
            get {
                // A null or empty link makes the prompt unavailable, and OpenRateMe then does
                // nothing.
                return !string.IsNullOrEmpty(GetLink());
            }
        }

        private bool alreadyRated;

        private bool initialized = false;

        private void Initialize() {
            if (!initialized) {
                initialized = true;
                Load();
            }
        }

        public void OpenRateMe() {
            if (IsRateMeAvailable) {
                // Opening the page leaves AlreadyRated unchanged.
                Application.OpenURL(GetLink());
            }
        }

        private string GetLink() {
            return GooglePlay_link;
        }

        private void Save() {
            Lantelin.Saver.Lantelin.Save(AlreadyRated, "RateMe.alreadyRated");
        }

        private void Load() {
            if (Lantelin.Saver.Lantelin.Exists("RateMe.alreadyRated")) {
                alreadyRated = Lantelin.Saver.Lantelin.Load<bool>("RateMe.alreadyRated");
            }
        }
    }
}
