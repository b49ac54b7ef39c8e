/*
 * Splits the day into blocks of gameDayHours and keeps nextGameDay, the boundary after which a new
 * game day counts. IsNextGameDay turns true once the clock passes that boundary, and SetCheckAtNow
 * moves it to the end of the current block. With no saved boundary, Initialize starts from the
 * current block's start, which has already passed, so the first check reports a new game day.
 */
using System;
using UnityEngine;

namespace BrivaVia
{
    public class NextGameDayChecker_Hours : MonoBehaviour
    {
        public int gameDayHours = 8;

        private DateTime nextGameDay;

        private bool initialized = false;

        private void Initialize() {
            if (!initialized) {
                initialized = true;
                nextGameDay = GetLatestGameDayStart();
                Load();
            }
        }

        public bool IsNextGameDay() {
            Initialize();
            return DateTime.Compare(DateTime.Now, nextGameDay) > 0;
        }

        public void SetCheckAtNow() {
            if (DateTime.Compare(DateTime.Now, nextGameDay) > 0) {
                // With 8-hour days, a claim at 13:20 moves the boundary to 08:00 + 8 h = 16:00.
                nextGameDay = GetLatestGameDayStart().Add(new TimeSpan(gameDayHours, 0, 0));
                Save();
            }
        }

        private DateTime GetLatestGameDayStart() {
            // With 5-hour days, for example, blocks start at 0, 5, 10, 15 and 20, so the last
            // block is only 4 hours long.
            if (24 % gameDayHours != 0) {
                Debug.LogWarning("GameDay length ("+ gameDayHours + "h) is not whole fraction of a day(24h). Game days will not be calculated properly!");
            }
            DateTime now = DateTime.Now;
            // Integer division floors the hour to the start of its block: 13 / 8 = 1, and 1 times
            // 8 gives 8.
            int hours = (now.Hour / gameDayHours) * gameDayHours;
            return new DateTime(now.Year, now.Month, now.Day, hours, 0, 0);
        }

        public int GetSecondToNextGameDay() {
            Initialize();
            if (DateTime.Compare(DateTime.Now, nextGameDay) > 0) {
                return 0;
            }
            // Seconds are truncated toward zero, so 90.7 seconds left returns 90.
            return (int)nextGameDay.Subtract(DateTime.Now).TotalSeconds;
        }

        private void Save() {
            Lantelin.Saver.Lantelin.Save(nextGameDay.ToBinary(), "NextGameDayChecker_Hours."+gameObject.name+".nextGameDay");
        }

        private void Load() {
            string nextDayKey = "NextGameDayChecker_Hours."+gameObject.name+".nextGameDay";

            if (Lantelin.Saver.Lantelin.Exists(nextDayKey)) {
                nextGameDay = DateTime.FromBinary(Lantelin.Saver.Lantelin.Load<long>(nextDayKey));
            }
        }
    }
}
