/*
 * Tracks the player's position on the sign-up reward path. currentReward is the index now offered,
 * and lastRewardClaimed is the last index taken, or -1 when none has been. Claiming records the
 * index and starts a new eight-hour game day on SignUp_RewardPath_8h. The next reward unlocks only
 * if the game day has passed when the path is initialized, since CheckNextReward runs only from
 * Initialize.
 */
using System;
using UnityEngine;

namespace BrivaVia
{
    public class RewardPath : MonoBehaviour
    {
        public event Action CurrentRewardClaimedEvent;
        public event Action CurrentRewardChangedEvent;

        public int CurrentReward {
            get {
                Initialize();
                return currentReward;
            }
            // Skips Initialize because its only caller, CheckNextReward, already runs inside
            // Initialize after loading.
            private set {
                if (currentReward != value) {
                    currentReward = value;
                    Save();

                    if (CurrentRewardChangedEvent != null) {
                        CurrentRewardChangedEvent();
                    }
                }
            }
        }

        private bool CurrentRewardClaimed {
            get {
                Initialize();
                // Claimed means the last claimed index equals the current one; the initial -1
                // matches no index.
                return lastRewardClaimed == CurrentReward;
            }
        }

        private int currentReward;

        private bool initialized = false;

        private int lastRewardClaimed = -1;

        private void Initialize() {
            if (!initialized) {
                // Set before Load and CheckNextReward, because CheckNextReward reads
                // CurrentRewardClaimed, which calls Initialize again and would recurse if the flag
                // were still false.
                initialized = true;
                Load();

                CheckNextReward();
            }
        }

        private void Start() {
            Initialize();
        }

        private void CheckNextReward() {
            if (CurrentRewardClaimed && Lantelin.NextTimeChecker.SignUp_RewardPath_8h.IsNextGameDay()) {
                // Advances by at most one step: if reward 2 has been claimed and the game day is
                // over, the current reward becomes 3, still unclaimed.
                CurrentReward++;
            }
        }

        public void ClaimCurrentReward() {
            if (!CurrentRewardClaimed) {
                // SetCheckAtNow moves the boundary only if the previous one has already passed.
                Lantelin.NextTimeChecker.SignUp_RewardPath_8h.SetCheckAtNow();
                lastRewardClaimed = CurrentReward;

                Save();

                if (CurrentRewardClaimedEvent != null) {
                    CurrentRewardClaimedEvent();
                }
            }
        }

        public bool IsRewardClaimed(int rewardIndex) {
            Initialize();
            // Every index up to the last claimed one counts as taken, so with lastRewardClaimed 2,
            // indices 0 to 2 are claimed.
            return rewardIndex <= lastRewardClaimed;
        }

        private void Save() {
            Lantelin.Saver.Lantelin.Save(CurrentReward, "SignUp.RewardPath.currentReward");
            Lantelin.Saver.Lantelin.Save(lastRewardClaimed, "SignUp.RewardPath.lastRewardClaimed");
        }

        private void Load() {
            if (Lantelin.Saver.Lantelin.Exists("SignUp.RewardPath.currentReward")) {
                currentReward = Lantelin.Saver.Lantelin.Load<int>("SignUp.RewardPath.currentReward");
            }

            if (Lantelin.Saver.Lantelin.Exists("SignUp.RewardPath.lastRewardClaimed")) {
                lastRewardClaimed = Lantelin.Saver.Lantelin.Load<int>("SignUp.RewardPath.lastRewardClaimed");
            }
        }

    }
}
