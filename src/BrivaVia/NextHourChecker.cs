/*
 * Reports whether the clock has reached a later hour than the last recorded check, using
 * Lantelin.Utils.IsAtLeastNextHour. The check time persists as a binary DateTime under a key built
 * from the GameObject name. Before the first load or SetCheckAtNow, it reads as DateTime.MinValue.
 */
using UnityEngine;

namespace BrivaVia
{
    public class NextHourChecker : MonoBehaviour
    {
        public bool IsNextHour() {
            Initialize();
            return BrivaVia.Lantelin.Utils.IsAtLeastNextHour(System.DateTime.Now, lastCheck);
        }

        public void SetCheckAtNow() {
            lastCheck = System.DateTime.Now;
            // Saving immediately keeps a later lazy Load from replacing this time with an older
            // stored one.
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
            Lantelin.Saver.Lantelin.Save(lastCheck.ToBinary(), "NextTimeChecker.Hour."+gameObject.name+".lastCheck");
        }

        private void Load() {
            string lastCheckKey = "NextTimeChecker.Hour."+gameObject.name+".lastCheck";

            if (Lantelin.Saver.Lantelin.Exists(lastCheckKey)) {
                lastCheck = System.DateTime.FromBinary(Lantelin.Saver.Lantelin.Load<long>(lastCheckKey));
            }
        }
    }
}
