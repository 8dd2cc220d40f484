using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Formats a free day as "week.slot", where the week is the calendar week shifted by whole
    /// weeks of the offset and the slot is the leftover offset plus one.
    /// </summary>
    public static class NumOfFreeDay
    {
        /// <summary>
        /// Calculates the free day number that should be shown at the plan for free days.
        /// </summary>
        /// <param name="date">Date of free day.</param>
        /// <param name="offset">The free day offset.</param>
        /// <param name="freeDaysPerWeek"> How ofen the worker has free days per week.</param>
        /// <returns>
        /// The number of the free day for the date shown at the plan; for e.g.: good result 2.5.
        /// </returns>
        public static string GetFreeDayNum(DateTime date, double offset, double freeDaysPerWeek)
        {
            return GetFreeDayNum(
                DateTimeExtensions.GetKWfromDate(date),
                DateTimeExtensions.GetYearFromDateByKW(date),
                offset,
                freeDaysPerWeek);
        }
        

        /// <summary>
        /// Gets the free day num.
        /// </summary>
        /// <param name="kw">The kw.</param>
        /// <param name="year">The year.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="freeDaysPerWeek">
        /// How ofen the worker has free days per week. 
        /// </param>
        /// <returns></returns>
        public static string GetFreeDayNum(int kw, int year, double offset, double freeDaysPerWeek)
        {
            if (freeDaysPerWeek < 0 || freeDaysPerWeek > 7)
                throw new ArgumentOutOfRangeException("freeDaysPerWeek", "must be between 1 and 7");

            // Zero or seven free days per week leave nothing to number, so the label is empty.
            if (freeDaysPerWeek == 0 || freeDaysPerWeek == 7)
                return String.Empty;

            //1. Ganze OffsetKws vom Offset abziehen.
            //komplette FreeDays werden schon mit den ganzen OffsetKws gerechnet
            int kwsOffset = (int)(offset / freeDaysPerWeek);
            //3. Übrigen W.-Kws errechnen.
            double freeDayOffset = offset % freeDaysPerWeek;

            // Highest slot index a week can hold before the offset spills into the next week.
            double fullFreeDaysPerWeek = freeDaysPerWeek - 1;

            //prüfung erster KW
            if (freeDayOffset < -0.5)
            {
                // A remainder below -0.5 belongs to the previous week; it is moved up by a full
                // week of slots.
                kwsOffset--;

                // A half slot that lands exactly at -0.5 is shown as 0.5 of the earlier week.
                if (fullFreeDaysPerWeek + freeDayOffset == -0.5)
                {
                    freeDayOffset = 0.5;
                }
                else
                {
                    freeDayOffset = fullFreeDaysPerWeek + 1 + freeDayOffset;
                }
            }
            //prüfung letzter kw
            else if (freeDayOffset > fullFreeDaysPerWeek)
            {
                // A remainder past the last full slot belongs to the next week.
                kwsOffset++;
                freeDayOffset = freeDayOffset - fullFreeDaysPerWeek;
                // A half slot left over is shown as -0.5, which prints as slot 0.5.
                if (freeDayOffset == 0.5)
                {
                    freeDayOffset = -0.5;
                }
            }

            //4. KwOffset zur aktuellen KW adkieren
            double kwRet = GetKwFromOffset(kw, year, kwsOffset);
            //5. W.-KWs dazu addieren und Wert zurückgeben 
            return kwRet + "." + (1 + freeDayOffset);
        }
        
        /// <summary>
        /// Moves a calendar week by a number of weeks across year ends, using the week count of
        /// each year; recurses once per year crossed.
        /// </summary>
        public static double GetKwFromOffset(int kw, int year, double kwsOffset)
        {
            // Week 54 still passes this check although the message says 53.
            if (kw < 1 || kw > 54)
                throw new ArgumentOutOfRangeException("kw", "must be between 1 and 53");

            if (year <= 1900 || year >= 3000)
                throw new ArgumentOutOfRangeException("year", "must be between 1900 and 3000");


            if (kwsOffset == 0)
                return kw;

            // The cast drops any fraction of the week offset.
            int offsetKW = (int)(kw + kwsOffset);

            if (offsetKW < 1)
            {
                //Regeln um um die negativen offsetKW zu berechnen

                int numKWLastYear = Jalbeno.Framework.Tools.ts_DateTime.GetKWCount(year - 1);
                //mit der gesamt kw anzahl aus dem letztenj jahr + den negativen offset kws wird die rechnung fortgesetzt
                return GetKwFromOffset(numKWLastYear, year - 1, offsetKW);
            }
            else
            {
                int numKw = Jalbeno.Framework.Tools.ts_DateTime.GetKWCount(year);
                //prüfung placement
                if (offsetKW > numKw)
                {
                    // Minus one because the recursion restarts at week 1. Example: week 52 plus 3
                    // in a 52-week year gives week 3 of the next year.
                    int restKW = offsetKW - numKw - 1;

                    return GetKwFromOffset(1, year + 1, restKW);
                }
                else
                {
                    return offsetKW;
                }
            }
        }
    }
}
