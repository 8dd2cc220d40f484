/*
 * Computes, for each day off in one employee's duty roster, a running day-off balance and turns it
 * into a short print label. Either constructor fills a date-to-balance map once, starting from a
 * carried-forward balance and walking the days. GetLabel then only looks up the entry's date in
 * that map. With per-entry credits the balance moves by each entry's DayOffCredit and FreeCount;
 * otherwise it moves by FreeCount and a fixed weekly allowance applied at Sundays. When a
 * constructor returns early the map stays null and every label is empty.
 */
using System;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Perso.Properties;
using System.Collections.Generic;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Print
{
    public class DayOffLabeler
    {
        /// <summary>
        /// Fixed allowance of free days per week from the contract type; zero together with credits
        /// mode off disables labelling.
        /// </summary>
        private double m_dayOffPerWeek;
        /// <summary>
        /// Balance recorded per day-off date with the time part dropped; Add throws if two entries
        /// share a date, and the map is null until a constructor gets past its early returns.
        /// </summary>
        private Dictionary<DateTime, Double> m_offsetData;

        public DayOffLabeler(IDutyRosterRow dutyRosterLine)
        {
            Initialize(dutyRosterLine);
        }

        private void Initialize(IDutyRosterRow dutyRosterLine)
        {
            m_dayOffPerWeek = dutyRosterLine.Vertrag.ContractType.PersoParameter.FreeDaysPerWeek;
            bool useDayOffCreditsFromDutyRosterEntry = dutyRosterLine.Vertrag.HasContractPerso && dutyRosterLine.Vertrag.ContractPerso.IsUsingDayOffCreditsFromDutyRosterEntries;
            // A contract starting after the roster start leaves the map null, so this row gets no
            // labels.
            if (dutyRosterLine.Vertrag.VonOrBase > dutyRosterLine.StartDate)
                return;
            if (m_dayOffPerWeek == 0 && !useDayOffCreditsFromDutyRosterEntry)
                return;

            ts_DataDienstplanEintrag[] entries = dutyRosterLine.ToArray();
            // The row's summed balance is the anchor at SumSundayDate; one pass walks back from
            // there and one walks forward, each starting from this value.
            Double dayOffforward = dutyRosterLine.GetSum(eSum.SumAllExceptEarning).Sum;
            this.m_offsetData = new Dictionary<DateTime, Double>();

            var date = dayOffforward;
            var dutyRosterStartDate = dutyRosterLine.StartDate;
            // Entries are indexed by day offset from StartDate, so this is the array index of the
            // sum Sunday; e.g. a Monday StartDate with SumSundayDate six days later gives 6.
            Int32 sumSundayIndex = (Int32)dutyRosterLine.SumSundayDate.Subtract(dutyRosterLine.StartDate).TotalDays;

            // The backward pass undoes the forward rules: in credits mode the day-off value is
            // stored before FreeCount is added back, then that day's credit is removed.
            for (Int32 i = sumSundayIndex; i >= 0; i--)
            {
                var dutyRosterEntry = entries[i];
                if (useDayOffCreditsFromDutyRosterEntry)
                {
                    if (IsDayOff(dutyRosterEntry))
                    {
                        m_offsetData.Add(dutyRosterEntry.Datum.Date, date);
                        date += dutyRosterEntry.FreeCount;
                    }
                    if (dutyRosterEntry != null)
                    {
                        date -= dutyRosterEntry.DayOffCredit;
                    }
                }
                else
                {
                    // Walking back across a Sunday removes one week's allowance before that day's
                    // own free days are added back.
                    var currentDate = dutyRosterStartDate.AddDays(i);
                    if (currentDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        date -= m_dayOffPerWeek;
                    }
                    if (IsDayOff(dutyRosterEntry))
                    {
                        date += dutyRosterEntry.FreeCount;
                        // Stores the balance from before this day's FreeCount was added, plus one;
                        // e.g. balance 2 and FreeCount 1 gives 3 after adding, and 3 is stored.
                        m_offsetData.Add(dutyRosterEntry.Datum.Date, date + 1 - dutyRosterEntry.FreeCount);
                    }
                }
            }
            date = dayOffforward;
            // The forward pass restarts from the anchor on the day after the sum Sunday; credits
            // are added before the day's free days are taken off and the result stored.
            for (Int32 i = sumSundayIndex + 1; i <= entries.Length - 1; i++)
            {
                var dutyRosterEntry = entries[i];
                if (useDayOffCreditsFromDutyRosterEntry)
                {
                    if (dutyRosterEntry != null)
                    {
                        date += dutyRosterEntry.DayOffCredit;
                    }
                    if (IsDayOff(dutyRosterEntry))
                    {
                        date -= dutyRosterEntry.FreeCount;
                        m_offsetData.Add(dutyRosterEntry.Datum.Date, date);
                    }
                }
                else
                {
                    if (IsDayOff(dutyRosterEntry))
                    {
                        // Stores the value before deduction plus one minus FreeCount; e.g. balance
                        // 0 and FreeCount 1 stores 0 and leaves -1 for the next day off.
                        m_offsetData.Add(dutyRosterEntry.Datum.Date, date + 1 - dutyRosterEntry.FreeCount);
                        date -= dutyRosterEntry.FreeCount;
                    }
                }
            }
        }

        public DayOffLabeler(Rapport.RapportMatrix rapportMatrix)
        {
            Initialize(rapportMatrix);
        }

        /// <summary>
        /// Builds the same map from a report matrix, walking only forward over the visible period
        /// from the matrix's carried-forward balance.
        /// </summary>
        private void Initialize(Rapport.RapportMatrix matrix)
        {
            m_dayOffPerWeek = matrix.Contract.ContractType.PersoParameter.FreeDaysPerWeek;
            bool useDayOffCreditsFromDutyRosterEntry = matrix.Contract.HasContractPerso && matrix.Contract.ContractPerso.IsUsingDayOffCreditsFromDutyRosterEntries;
            if (m_dayOffPerWeek == 0 && !useDayOffCreditsFromDutyRosterEntry)
                return;

            this.m_offsetData = new Dictionary<DateTime, Double>();
            var date = matrix.GetDayOffForward;
            var dutyRosterEntriesFromPreviousDay = -1;
            // Looks up the matrix index of the period start and, while none is found, of the dates
            // GetNextWeekday(Monday) yields from the following day, stopping at the period end; -1
            // remains if no lookup succeeds.
            for (var day = matrix.VisiblePeriod.Start; (dutyRosterEntriesFromPreviousDay < 0) && (day <= matrix.VisiblePeriod.End); day = day.AddDays(1).GetNextWeekday(DayOfWeek.Monday))
                dutyRosterEntriesFromPreviousDay = matrix.GetIndexByDate(day, true);

            var fromIndex = dutyRosterEntriesFromPreviousDay;
            var toIndex = matrix.GetIndexByDate(matrix.VisiblePeriod.End, true);
            for (var i = fromIndex; i <= toIndex; i++)
            {
                if (i >= 0)
                {
                    var keyValuePairDay = matrix[i];
                    DateTime day = keyValuePairDay.Key;
                    IDataDienstplanEintrag dutyRosterEntry = keyValuePairDay.Value;
                    if (useDayOffCreditsFromDutyRosterEntry)
                    {
                        if (dutyRosterEntry != null)
                        {
                            date += dutyRosterEntry.DayOffCredit;
                        }
                        if (IsDayOff(dutyRosterEntry))
                        {
                            date -= dutyRosterEntry.FreeCount;
                            m_offsetData.Add(day, date);
                        }
                    }
                    else
                    {
                        if (IsDayOff(dutyRosterEntry))
                        {
                            m_offsetData.Add(day, date + 1 - dutyRosterEntry.FreeCount);
                            date -= dutyRosterEntry.FreeCount;
                        }
                        // The weekly allowance is credited on a Sunday only once at least six
                        // indexes lie past the start index; e.g. a start at Monday index 0 first
                        // credits on the Sunday at index 6.
                        if (day.DayOfWeek == DayOfWeek.Sunday && i - dutyRosterEntriesFromPreviousDay >= 6)
                        {
                            date += m_dayOffPerWeek;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null entry counts as not free, so sparse roster slots can be passed in directly.
        /// </summary>
        private static bool IsDayOff(IDataDienstplanEintrag dutyRosterEntry)
        {
            bool isFree = false;
            if (dutyRosterEntry != null)
                isFree = dutyRosterEntry.IsFree;
            return isFree;
        }

        /// <summary>
        /// Returns an empty string when labelling is off, no map was built or the date has no
        /// recorded balance; the mode is read again from the entry's own contract.
        /// </summary>
        public string GetLabel(IDataDienstplanEintrag dutyrosterentry)
        {
            bool useDayOffCreditsFromDutyRosterEntry = dutyrosterentry.Vertrag.HasContractPerso && dutyrosterentry.Vertrag.ContractPerso.IsUsingDayOffCreditsFromDutyRosterEntries;
            if (m_dayOffPerWeek == 0 && !useDayOffCreditsFromDutyRosterEntry)
                return "";

            if (m_offsetData == null)
                return "";

            Double offset;
            DateTime date = dutyrosterentry.Datum.Date;
            if (!m_offsetData.TryGetValue(date, out offset))
                return "";

            if (!useDayOffCreditsFromDutyRosterEntry)
            {
                // Fixed-allowance mode hands the negated balance and the weekly allowance to
                // NumOfFreeDay for the label text.
                return NumOfFreeDay.GetFreeDayNum(date, (offset * (-1)), m_dayOffPerWeek);
            }
            if (offset == 0)
            {
                return "";
            }
            // In credits mode a negative balance uses the next-week format with its absolute
            // value, a positive one the previous-week format, and zero yields no label.
            if (offset < 0)
            {
                return String.Format(Resources.DayOffLabeler_NextWeekPrefix, (offset * (-1)));
            }
            else
            {
                return String.Format(Resources.DayOffLabeler_PreviousWeekPrefix, (offset));
            }
        }
    }
}
