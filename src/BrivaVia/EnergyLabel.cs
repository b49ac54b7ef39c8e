/*
 * Shows the Food energy as "current/max", such as "3/5", in a UI Text. It refreshes on each
 * EnergyChanged event and unsubscribes in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrivaVia
{
    public class EnergyLabel : MonoBehaviour
    {
        public Text text;

        /// <summary>
        /// Food is the only pool offered; with this flag off, no energy is selected.
        /// </summary>
        public bool food = true;

        private Energy energyToShow;

        private void Start() {
            energyToShow = GetEnergyToShow();
            energyToShow.EnergyChanged += Refresh;
            Refresh();
        }

        private void OnDestroy() {
            if (energyToShow != null) {
                energyToShow.EnergyChanged -= Refresh;
            }
        }

        private Energy GetEnergyToShow() {
            if (food) {
                return Lantelin.Energy.Food;
            } else {
                return null;
            }
        }

        private void Refresh() {
            text.text = energyToShow.CurrentAmount + "/" + energyToShow.MaxAmount;
        }

    }
}
