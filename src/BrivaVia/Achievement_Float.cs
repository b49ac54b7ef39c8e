/*
 * Multi-tier achievement that compares one shared float stat with each tier's limit. The stat is
 * not reset between tiers, so the limits act as cumulative thresholds. With limits 100 and 500 and
 * an Overall of 120, tier 0 is completed; after its claim CurrentTier is 1, MaxProgress becomes
 * 500, and Completed stays false until the stat reaches 500.
 */
using System;
using UnityEngine;

namespace BrivaVia
{
    public class Achievement_Float : AbstractAchievement
    {
        public Stat_Float sourceStat;
        public Tier_Float[] tiers;

        private Tier_Float CurrentTierClass { get { return tiers[CurrentTier]; } }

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
            // Uses >=, so reaching the limit exactly, such as 500 out of 500, already counts as
            // completed.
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
    public class Tier_Float
    {
        public Currency rewardCurrency;

        public string name = "Achievement Name";
        public string description = "Achievement description";
        public float limit = 1000;
        public int rewardAmount = 10;
    }
}
