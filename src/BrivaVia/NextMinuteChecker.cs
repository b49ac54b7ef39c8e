/*
 * Reports whether the clock has reached a later minute than the last recorded check, using
 * Lantelin.Utils.IsAtLeastNextMinute. The check time is stored as a binary DateTime under a key
 * built from the GameObject name. It stays at DateTime.MinValue until it is loaded or set.
 */
using UnityEngine;

namespace BrivaVia
{
    public class NextMinuteChecker : MonoBehaviour
    {
        public bool IsNextMinute() {
            Initialize();
            return BrivaVia.Lantelin.Utils.IsAtLeastNextMinute(System.DateTime.Now, lastCheck);
        }

        public void SetCheckAtNow() {
            lastCheck = System.DateTime.Now;
            // Because the new time is written before any lazy Load runs, that Load later reads
            // back this same value.
            Save();
        }

        private bool initialized = false;

        private System.DateTime lastCheck = System.DateTime.MinValue;

        private void Initialize() {
            if (!initialized) {
                Load();
                initialized = true;
            }
        }

        private void Save() {
            Lantelin.Saver.Lantelin.Save(lastCheck.ToBinary(), "NextTimeChecker.Minute."+gameObject.name+".lastCheck");
        }

        private void Load() {
            string lastCheckKey = "NextTimeChecker.Minute."+gameObject.name+".lastCheck";

            if (Lantelin.Saver.Lantelin.Exists(lastCheckKey)) {
                lastCheck = System.DateTime.FromBinary(Lantelin.Saver.Lantelin.Load<long>(lastCheckKey));
            }
        }
    }
}
