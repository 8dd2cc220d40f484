using System;
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of time account formulas that the time sheets name with the prefix TimeAccountSettings.</summary>
    public static partial class TimeAccountSettings
    {
        /// <summary>The rules of the debit/actual account.</summary>
        public static class DebitActualTimeAccountTools
        {
            /// <summary>The value of a day worked instead of free: its working minutes, or 1.</summary>
            public static double GetDebitActualChangeValue(int workingMinutes, DebitActualTimeAccountSettings settings)
            {
                return settings.InMinutes ? workingMinutes : 1;
            }

            /// <summary>
            /// Whether the worked day at index i leaves its week (Monday to Sunday around date) with
            /// fewer free days than the settings ask for; anyWork tells per index whether that day has
            /// working time.
            /// </summary>
            public static bool GetDebitActualFreeDayChangeByMinCountFreeDay(IList<bool> anyWork, int i, DebitActualTimeAccountSettings settings, DateTime date)
            {
                if (settings.MinCountFreeDays <= 0 || i < 0 || i >= anyWork.Count || !anyWork[i])
                    return false;
                int start = i - ((int)date.DayOfWeek + 6) % 7;
                int freeDays = 0;
                for (int day = start; day < start + 7; day++)
                {
                    if (day < 0 || day >= anyWork.Count || !anyWork[day])
                        freeDays++;
                }
                return freeDays < settings.MinCountFreeDays;
            }
        }
    }
}
