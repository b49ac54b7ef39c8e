/*
 * Integer variant of the threshold achievement: every tier compares the same int stat's Overall
 * with its own limit, and that stat is not reset between tiers. CurrentProgress and MaxProgress
 * hand those integers out as floats, so a tier with limit 1000 and an Overall of 250 reads as 250
 * of 1000.
 */
using System;

namespace BrivaVia
{
    public class Achievement_Int : AbstractAchievement
    {
        public Stat_Int sourceStat;
        public Tier_Int[] tiers;

        /// <summary>
        /// Valid while CurrentTier stays between 0 and MaxTier, which the base class keeps by
        /// incrementing only below MaxTier.
        /// </summary>
        private Tier_Int CurrentTierClass { get { return tiers[CurrentTier]; } }

        public override int MaxTier {
            get { return tiers.Length - 1; }
        }

        public override bool HasProgress {
            get { return true; }
        }

        public override float CurrentProgress {
            get { return sourceStat.Overall; }
        }

        public override float MaxProgress {
            get { return CurrentTierClass.limit; }
        }

        public override bool Completed {
            get { return sourceStat.Overall >= CurrentTierClass.limit; }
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
    public class Tier_Int
    {
        public Currency rewardCurrency;

        public string name = "Achievement Name";
        public string description = "Achievement description";
        public int limit = 1000;
        public int rewardAmount = 10;
    }
}
