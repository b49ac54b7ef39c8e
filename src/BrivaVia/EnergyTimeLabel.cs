/*
 * Updates a UI Text once a second with the time left until the next Food refill, or "MAX" when the
 * pool is full. The loop runs until OnDestroy sets done.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace BrivaVia
{
    public class EnergyTimeLabel : MonoBehaviour
    {
        public Text text;

        public bool food = true;

        private Energy energyToShow;

        private bool done;

        private void Start() {
            done = false;
            energyToShow = GetEnergyToShow();
            StartCoroutine(RefreshCoroutine());
        }

        private void OnDestroy() {
            done = true;
        }

        private Energy GetEnergyToShow() {
            if (food) {
                return Lantelin.Energy.Food;
            } else {
                return null;
            }
        }

        private IEnumerator RefreshCoroutine() {
            while (!done) {
                // Re-checked on every tick, so the label switches between countdown and "MAX"
                // within a second of the amount changing.
                if (energyToShow.CurrentAmount < energyToShow.MaxAmount) {
                    text.text = BrivaVia.Lantelin.Utils.GetFormattedTime_Minutes(energyToShow.SecondsToReplenish);
                } else {
                    text.text = "MAX";
                }

                yield return new WaitForSeconds(1.0f);
            }
        }


    }
}
