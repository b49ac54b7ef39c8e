/*
 * Tells whether a new day has begun since the last recorded check, as judged by
 * Lantelin.Utils.IsAtLeastNextDay. The check time is saved as a binary DateTime under a key built
 * from the GameObject name. Until a time is loaded or set, it stays at DateTime.MinValue.
 */
using UnityEngine;

namespace BrivaVia
{
    public class NextDayChecker : MonoBehaviour
    {
        public bool IsNextDay() {
            Initialize();
            return BrivaVia.Lantelin.Utils.IsAtLeastNextDay(System.DateTime.Now, lastCheck);
        }

        public void SetCheckAtNow() {
            lastCheck = System.DateTime.Now;
            // Saving right away means a later lazy Load reads back this same time rather than an
            // older one.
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
            Lantelin.Saver.Lantelin.Save(lastCheck.ToBinary(), "NextTimeChecker.Day."+gameObject.name+".lastCheck");
        }

        private void Load() {
            string lastCheckKey = "NextTimeChecker.Day."+gameObject.name+".lastCheck";

            if (Lantelin.Saver.Lantelin.Exists(lastCheckKey)) {
                lastCheck = System.DateTime.FromBinary(Lantelin.Saver.Lantelin.Load<long>(lastCheckKey));
            }
        }
    }
}
