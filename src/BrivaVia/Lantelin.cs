using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// Hub to the scene's BrivaVia managers. Each is looked up once and cached, and looked up again
    /// once the cached one has been destroyed.
    /// </summary>
    public static class Lantelin
    {
        private static SaverManager saver;
        private static CurrencyManager currency;
        private static EnergyManager energy;
        private static NextTimeChecker nextTimeChecker;
        private static Timer timer;
        private static SocialManager social;

        public static SaverManager Saver {
            get { return Find(ref saver); }
        }

        public static CurrencyManager Currency {
            get { return Find(ref currency); }
        }

        public static EnergyManager Energy {
            get { return Find(ref energy); }
        }

        public static NextTimeChecker NextTimeChecker {
            get { return Find(ref nextTimeChecker); }
        }

        public static Timer Timer {
            get { return Find(ref timer); }
        }

        public static SocialManager Social {
            get { return Find(ref social); }
        }

        private static T Find<T>(ref T cached) where T : Object {
            // A destroyed object compares equal to null, so it is looked up again.
            if (cached == null) {
                cached = Object.FindObjectOfType(typeof(T)) as T;
            }
            return cached;
        }

        /// <summary>
        /// Time formatting and calendar period checks.
        /// </summary>
        public static class Utils
        {
            public static string GetFormattedTime_Minutes(int seconds) {
                return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
            }

            public static string GetFormattedTime_Hours(int seconds) {
                return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, (seconds % 3600) / 60, seconds % 60);
            }

            /// <summary>
            /// True when now falls on a later calendar day than last; always true after DateTime.MinValue.
            /// </summary>
            public static bool IsAtLeastNextDay(System.DateTime now, System.DateTime last) {
                return IsAtLeastNext(now, last, System.TimeSpan.TicksPerDay);
            }

            public static bool IsAtLeastNextHour(System.DateTime now, System.DateTime last) {
                return IsAtLeastNext(now, last, System.TimeSpan.TicksPerHour);
            }

            public static bool IsAtLeastNextMinute(System.DateTime now, System.DateTime last) {
                return IsAtLeastNext(now, last, System.TimeSpan.TicksPerMinute);
            }

            // Ticks count from midnight, so whole periods of ticks are calendar days, hours or minutes.
            private static bool IsAtLeastNext(System.DateTime now, System.DateTime last, long period) {
                return now.Ticks / period > last.Ticks / period;
            }
        }
    }
}
