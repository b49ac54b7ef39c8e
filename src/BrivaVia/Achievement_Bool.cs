/*
 * Multi-tier achievement whose tiers each finish when that tier's own bool stat reports Overall as
 * true. Name, description and reward all come from the tier at CurrentTier. It shows no progress
 * bar: HasProgress is false and progress reads as 0 out of 1.
 */
using System;

namespace BrivaVia
{
    public class Achievement_Bool : AbstractAchievement
    {
        public Tier_Bool[] tiers;

        /// <summary>
        /// Stays in range because the base class only increments CurrentTier while it is below
        /// MaxTier, so it never passes tiers.Length - 1.
        /// </summary>
        private Tier_Bool CurrentTierClass { get { return tiers[CurrentTier]; } }

        public override int MaxTier {
            // Index of the last tier: with 3 tiers MaxTier is 2, and claiming at tier 2 marks it
            // claimed instead of advancing further.
            get { return tiers.Length - 1; }
        }

        public override bool HasProgress {
            get { return false; }
        }

        public override float CurrentProgress {
            get { return 0.0f; }
        }

        public override float MaxProgress {
            get { return 1.0f; }
        }

        public override bool Completed {
            get { return CurrentTierClass.boolStat.Overall; }
        }

        public override string Name {
            get { return CurrentTierClass.name; }
        }

        public override string Description {
            get { return CurrentTierClass.description; }
        }

        public override Currency RewardCurrency {
            get { return CurrentTierClass.rewardCurrency; }
        }

        public override int RewardAmount {
            get { return CurrentTierClass.rewardAmount; }
        }
    }

    [Serializable]
    public class Tier_Bool
    {
        public Stat_Bool boolStat;
        public Currency rewardCurrency;

        public string name = "Achievement Name";
        public string description = "Achievement description";
        public int rewardAmount = 10;
    }
}
