using System;
using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// Base for tiered achievements whose tier and claimed flag persist under keys built from the
    /// GameObject name, so two achievements with the same name share saved state.
    /// </summary>
    public abstract class AbstractAchievement : MonoBehaviour
    {
        public abstract int MaxTier { get; }
        /// <summary>
        /// Does this achievement have a clear progress? (Multi level achievement, use Current progress and MaxProgress)
        ///                                           OR
        /// Is the achievements jsut a goal, that you can reach X times (one tier achievement)
        /// </summary>
        public abstract bool HasProgress { get; }
        /// <summary>
        /// The current progress badge. It's value is used, if this achievement is a MANY TIER achievement.
        /// </summary>
        public abstract float CurrentProgress { get; }
        /// <summary>
        /// The progress badge's limit per tier. It's value is used, if this achievement is a MANY TIER achievement.
        /// </summary>
        public abstract float MaxProgress { get; }
        /// <summary>
        /// Is the required progress for complete reached?
        /// </summary>
        public abstract bool Completed { get; }

        public abstract string Name { get; }
        public abstract string Description { get; }
        public abstract Currency RewardCurrency { get; }
        public abstract int RewardAmount { get; }

        /// <summary>
        /// Raised after every successful Claim, both when the tier advances and when the last tier
        /// is marked claimed.
        /// </summary>
        public event Action TierClaimed;

        /// <summary>
        /// Gets the current tier (zero based)
        /// </summary>
        public int CurrentTier {
            // Reading loads saved state on first access, so the tier is valid even before Start
            // runs.
            get {
                Initialize();
                return currentTier;
            }
            private set {
                Initialize();
                // Saves only on a real change, so setting the same value writes nothing.
                if (currentTier != value) {
                    currentTier = value;
                    Save();
                }
            }
        }

        /// <summary>
        /// Gets whether the current tier is claimed
        /// </summary>
        public bool CurrentTierClaimed {
            get {
                Initialize();
                return currentTierClaimed;
            }
            private set {
                Initialize();
                if (currentTierClaimed != value) {
                    currentTierClaimed = value;
                    Save();
                }
            }
        }

        private int currentTier;
        private bool currentTierClaimed;

        private bool initialized = false;

        /// <summary>
        /// The flag is set before Load so that property access from inside Load cannot trigger a
        /// second load.
        /// </summary>
        private void Initialize() {
            if (!initialized) {
                initialized = true;
                Load();
            }
        }

        /// <summary>
        /// Claims the reward by adding the reward amount to the reward currency
        /// </summary>
        public void Claim() {
            // A tier pays out once; Completed is checked against the current tier, so after
            // advancing the next tier's goal must be met.
            if (Completed && !CurrentTierClaimed) {
                // The reward is added before the tier changes, so it comes from the tier just
                // completed.
                RewardCurrency.Amount += RewardAmount;

                // Below the last tier the claim moves to the next tier and CurrentTierClaimed
                // stays false; only the last tier sets the flag, which then stops further claims.
                // With 3 tiers (MaxTier 2), claims go 0→1, 1→2, then flag true.
                if (CurrentTier < MaxTier) {
                    CurrentTier++;
                } else {
                    CurrentTierClaimed = true;
                }

                if (TierClaimed != null) {
                    TierClaimed();
                }
            }
        }

        /// <summary>
        /// Writes the backing fields directly; going through the properties here would call
        /// Initialize and could recurse.
        /// </summary>
        protected virtual void Save() {
            Lantelin.Saver.Lantelin.Save(currentTier, "Achievement."+gameObject.name+".currTier");
            Lantelin.Saver.Lantelin.Save(currentTierClaimed, "Achievement."+gameObject.name+".currTierClaimed");
        }

        /// <summary>
        /// Missing keys leave the defaults: tier 0, not claimed.
        /// </summary>
        protected virtual void Load() {
            string currentTierStr = "Achievement."+gameObject.name+".currTier";
            if (Lantelin.Saver.Lantelin.Exists(currentTierStr)) {
                currentTier = Lantelin.Saver.Lantelin.Load<int>(currentTierStr);
            }
            string currentTierClaimedStr = "Achievement."+gameObject.name+".currTierClaimed";
            if (Lantelin.Saver.Lantelin.Exists(currentTierClaimedStr)) {
                currentTierClaimed = Lantelin.Saver.Lantelin.Load<bool>(currentTierClaimedStr);
            }
        }

    }
}
