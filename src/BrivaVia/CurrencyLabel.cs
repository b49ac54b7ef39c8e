/*
 * Shows a currency's amount in a UI Text, choosing Gold when gold is set and otherwise Gems when
 * gems is set. It subscribes to CurrencyChanged in Start and unsubscribes in OnDestroy, so the
 * text follows every saved change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrivaVia
{
    public class CurrencyLabel : MonoBehaviour
    {
        public Text text;

        public bool gold;
        public bool gems = true;

        private Currency currencyToShow;

        private void Start() {
            currencyToShow = GetCurrencyToShow();
            currencyToShow.CurrencyChanged += Refresh;
            Refresh();
        }

        private void OnDestroy() {
            if (currencyToShow != null) {
                currencyToShow.CurrencyChanged -= Refresh;
            }
        }

        private Currency GetCurrencyToShow() {
            if (gold) {
                return Lantelin.Currency.Gold;
            } else if (gems) {
                return Lantelin.Currency.Gems;
            } else {
                return null;
            }
        }

        private void Refresh() {
            // Prepending string.Empty turns the int into its decimal text, so 250 shows as "250".
            text.text = string.Empty + currencyToShow.Amount;
        }
    }
}
