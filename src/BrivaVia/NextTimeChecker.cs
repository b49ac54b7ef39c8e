/*
 * Groups the daily and eight-hour checkers used by the sign-up reward path and by quests.
 */
using UnityEngine;

namespace BrivaVia
{
    public class NextTimeChecker : MonoBehaviour
    {
        public NextDayChecker SignUp_RewardPath;
        public NextDayChecker Quests;

        public NextGameDayChecker_Hours SignUp_RewardPath_8h;
        public NextGameDayChecker_Hours Quests_8h;
    }
}
