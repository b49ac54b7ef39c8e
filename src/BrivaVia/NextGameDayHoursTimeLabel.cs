/*
 * Shows in a UI Text, once a second, the time left until the next game day of the quests or
 * reward-path checker, with quests taking precedence. OnEnable clears done and starts the refresh
 * loop. OnDisable sets done so the loop exits at its next check, because disabling the component
 * alone does not stop a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace BrivaVia
{
    public class NextGameDayHoursTimeLabel : MonoBehaviour
    {
        public Text text;

        public bool quests;
        public bool rewardPath;

        private NextGameDayChecker_Hours gameDayToShow;

        private bool done;

        private void OnEnable() {
            done = false;
            gameDayToShow = GetGameDayToShow();
            StartCoroutine(RefreshCoroutine());
        }

        private void OnDisable() {
            done = true;
        }

        private NextGameDayChecker_Hours GetGameDayToShow() {
            if (quests) {
                return Lantelin.NextTimeChecker.Quests_8h;
            } else if (rewardPath) {
                return Lantelin.NextTimeChecker.SignUp_RewardPath_8h;
            } else {
                return null;
            }
        }

        private IEnumerator RefreshCoroutine() {
            while (!done) {
                text.text = BrivaVia.Lantelin.Utils.GetFormattedTime_Hours(gameDayToShow.GetSecondToNextGameDay());

                yield return new WaitForSeconds(1.0f);
            }
        }
    }
}
