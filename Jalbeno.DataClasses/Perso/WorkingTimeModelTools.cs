using Jalbeno.DataClasses.Personal;
using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Working time cycles: which week of its cycle a date falls in.</summary>
    public static class WorkingTimeModelTools
    {
        /// <summary>The cycle's epoch: the cycle weeks count from the Monday of 1 January 1900.</summary>
        private static readonly DateTime s_epoch = new DateTime(1900, 1, 1);

        /// <summary>The week (1 to weekCount) of the cycle the date falls in, for a contract starting with the cycle week startWeek.</summary>
        public static int GetZyklusOffset(DateTime date, int weekCount, int startWeek)
        {
            if (weekCount <= 0)
                return 0;
            int weeks = (date.Date.GetLastWeekday(DayOfWeek.Monday) - s_epoch).Days / 7;
            return ((weeks + Math.Max(startWeek, 1) - 1) % weekCount) + 1;
        }

        /// <summary>The run of the contract's cycle that the date falls in (from its first Monday to its last Sunday).</summary>
        public static Zeitraum GetFirstDayOfWorktimeModel(DateTime date, ts_DataPersContractPerso contract)
        {
            int weekCount = contract.Zyklus.ZyklusWochen.Count;
            int offset = GetZyklusOffset(date, weekCount, contract.ZyklusWo);
            DateTime start = date.Date.GetLastWeekday(DayOfWeek.Monday).AddDays(-7 * (offset - 1));
            return new Zeitraum(start, start.AddDays(7 * weekCount - 1));
        }
    }
}
