/*
 * Persistent, non-negative counter for one game currency. Its value is read lazily from the
 * Lantelin saver, falling back to startingAmount when nothing is stored. Every real change is
 * saved and announced through CurrencyChanged.
 */
using System;
using UnityEngine;

namespace BrivaVia
{
    public class Currency : MonoBehaviour
    {
        public int startingAmount = 10;

        public event Action CurrencyChanged;

        public int Amount {
            get {
                Initialize();
                return amount;
            }
            set {
                Initialize();
                // Negative values are clamped, so setting -5 stores 0.
                int saveValue = Mathf.Max(0, value);

                // Writing the same value is a no-op: nothing is saved and no event fires.
                if (amount != saveValue) {
                    amount = saveValue;
                    Save();

                    if (CurrencyChanged != null) {
                        CurrencyChanged();
                    }
                }
            }
        }

        private int amount;

        private bool initialized = false;

        private void Initialize() {
            if (!initialized) {
                initialized = true;
                Load();
            }
        }

        private void Start() {
            Initialize();
        }

        private void Save() {
            Lantelin.Saver.Lantelin.Save(Amount, "Currency."+gameObject.name+".amount");
        }

        private void Load() {
            // The key depends only on the GameObject name, so two currencies on objects with the
            // same name read and write one shared value.
            string key = "Currency."+gameObject.name+".amount";

            if (Lantelin.Saver.Lantelin.Exists(key)) {
                amount = Lantelin.Saver.Lantelin.Load<int>(key);
            } else {
                amount = startingAmount;
            }
        }
    }
}
