/*
 * Energy pool that refills over time. CurrentAmount is lazily loaded from the saver, clamped at
 * zero and saved on each change. A timer registered with Lantelin.Timer adds energy back: the
 * setter starts it whenever the amount drops below MaxAmount and stops it once the amount reaches
 * the cap. ActionReady reports how many periods elapsed, and EnergyReplenished turns that count
 * into energy.
 */
using System;
using UnityEngine;

namespace BrivaVia
{
    public class Energy : MonoBehaviour
    {
        public int MaxAmount = 5;
        public int startingAmount = 5;
        public TimerSpan replenishDuration;

        /// <summary>
        /// Registered under "Energy." plus the GameObject name, so Initialize reuses a timer
        /// already registered under that name instead of registering it again.
        /// </summary>
        private TimerAction replenishAction;

        public event Action EnergyChanged;

        private int currentAmount;

        private bool initialized = false;

        public int CurrentAmount {
            get {
                Initialize();
                return currentAmount;
            }
            set {
                Initialize();
                // Only the lower bound is clamped; values above MaxAmount are stored as given.
                int saveValue = Mathf.Max(0, value);

                if (currentAmount != saveValue) {
                    currentAmount = saveValue;
                    Save();

                    if (currentAmount < MaxAmount && !BrivaVia.Lantelin.Timer.IsTimerRunning(replenishAction)) {
                        BrivaVia.Lantelin.Timer.StartTimer(replenishAction);
                    }

                    if (currentAmount >= MaxAmount && BrivaVia.Lantelin.Timer.IsTimerRunning(replenishAction)) {
                        BrivaVia.Lantelin.Timer.StopTimer(replenishAction);
                    }

                    if (EnergyChanged != null) {
                        EnergyChanged();
                    }
                }
            }
        }

        private void Initialize() {
            if (!initialized) {
                // Loading comes first because starting a newly registered timer depends on the
                // loaded amount.
                Load();

                if (BrivaVia.Lantelin.Timer.ExistsTimer("Energy."+gameObject.name)) {
                    replenishAction = BrivaVia.Lantelin.Timer.GetTimer("Energy."+gameObject.name);
                } else {
                    replenishAction = BrivaVia.Lantelin.Timer.RegisterTimer("Energy."+gameObject.name, replenishDuration);
                    if (currentAmount < MaxAmount) {
                        BrivaVia.Lantelin.Timer.StartTimer(replenishAction);
                    }
                }

                // Setup reads only the currentAmount field, never the property, so Initialize is
                // not re-entered before initialized is set.
                replenishAction.ActionReady += EnergyReplenished;
                initialized = true;
            }
        }

        /// <summary>
        /// Gets the time to replenish the next energy (-1 if unknown/energy setTo max)
        /// </summary>
        public int SecondsToReplenish {
            get {
                Initialize();
                if (replenishAction.IsRunning) {
                    return replenishAction.GetRemainingSecondsToAction();
                } else {
                    return - 1;
                }
            }
        }

        private void Start() {
            Initialize();
        }

        private void EnergyReplenished(int readyCount) {
            // Caps the gain at the missing amount: with MaxAmount 5, CurrentAmount 3 and
            // readyCount 4, it adds min(4, 2) = 2 to reach 5, and the setter then stops the timer.
            int energyToReplenish = Mathf.Min(readyCount, MaxAmount - CurrentAmount);

            CurrentAmount += energyToReplenish;
        }

        private void Save() {
            Lantelin.Saver.Lantelin.Save(CurrentAmount, "Energy."+gameObject.name+".currentAmount");
        }

        private void Load() {
            string key = "Energy."+gameObject.name+".currentAmount";

            if (Lantelin.Saver.Lantelin.Exists(key)) {
                currentAmount = Lantelin.Saver.Lantelin.Load<int>(key);
            } else {
                currentAmount = startingAmount;
            }
        }
    }
}
