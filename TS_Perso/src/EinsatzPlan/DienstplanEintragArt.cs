/*
 * Copies duty roster entries of one entry type into another for a department and marks the copied
 * weeks as closed, or reopens closed weeks as drafts. Check and CopyAndClose both work out the
 * same range with GetPeriod: the requested week, widened back to the day after the department's
 * last closed period when that period ended before the week. Check reports contracts whose entry
 * count in that range differs from its day count, and CopyAndClose copies the entries and saves
 * one closed period record per week. Open adds draft records for the closed periods that overlap
 * or follow a given week.
 */
namespace Jalbeno.Perso.EinsatzPlan
{
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Perso.DutyRosterRelease;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Perso.Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class DienstplanEintragArt
    {
        #region Constructors

        /// <summary>
        /// Entry type whose entries are read and copied; it must differ from m_target, which the
        /// constructor enforces.
        /// </summary>
        private readonly ts_DataDienstplanEintragArt m_source;
        private readonly ts_DataDienstplanEintragArt m_target;

        private readonly TsDBA m_dba;

        public DienstplanEintragArt(TsDBA dba, DateTime bis, ts_DataDienstplanEintragArt source, ts_DataDienstplanEintragArt target)
        {
            // Rejects a source and target that compare equal, since a copy would then read and
            // write the same entries.
            if (source == target)
                throw new Exception("Kopieren in sich selbst nicht möglich.");

            this.m_source = source;
            this.m_target = target;

            this.m_dba = dba;
        }

        #endregion Constructors

        /// <summary>
        /// Returns an empty string when nothing is missing, the closed message when the week is
        /// already closed, or a list of people with their missing counts, headed by the department
        /// and range.
        /// </summary>
        public string Check(ts_DataDienstplanArten department, Zeitraum week)
        {
            // Considers periods of any status for this week and takes the latest one, so a later
            // draft record counts over an older closed one.
            var weekClosedDutyRosterPeriod = LoadDutyRosterPeriods(department, week, false).OrderByDescending(p => p.Period).FirstOrDefault();
            if (weekClosedDutyRosterPeriod != null && weekClosedDutyRosterPeriod.Status.IsClosedStatus)
                return Resources.DienstplanEintragArt_CheckColsed;

            var lastClosedDutyRosterPeriod = LoadDutyRosterPeriods(department, closedOnly: true).OrderByDescending(p => p.Period).FirstOrDefault();

            var period = GetPeriod(lastClosedDutyRosterPeriod, weekClosedDutyRosterPeriod, week);

            var dt = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(period) { Department = department, DienstplanEintragArt = this.m_source });
            ILookup<int, ts_DataDienstplanEintrag> dutyRosterEntriesRelavant = dt.ToLookup(n => n.VertragsNr);

            var cont = new ts_DataPersContract_C(ts_evt.aktConnection, new ContractFilter { Period = period, Department = department });

            // Verträge bei denen zumindest in dieser Woche gearbeitet wird.
            var employmentRelationships = cont.Where(n => n.ContractType.RegulareWokingTimeMinutes > 0);

            var ret = string.Empty;
            foreach (var contract in employmentRelationships)
            {
                // A day counts when it falls inside the contract and has working time, or when it
                // has working time types regardless of date.
                var dutyRosterEntriesCount = dutyRosterEntriesRelavant[contract.VertragsNr].Count(n => (contract.Period.ContainsDate(n.Datum, false) && n.HasArbeitszeit()) || n.HasArbeitszeitTypen());
                // Overlap days are inclusive: a 6-day span means 7 days, and with 5 entries 2 are
                // missing. A negative result, with more entries than days, is also reported.
                var missingCount = (int)contract.Period.GetOverlapsTimeSpan(period).TotalDays + 1 - dutyRosterEntriesCount;
                if (missingCount != 0)
                    ret = ret.Add(string.Format(Resources.DienstplanEintragArt_Check_MissingEntrys, contract.PersonName, missingCount), "\n");
            }
            
            if (ret != string.Empty)
                ret = department.Name.AddWithBrackets(period.ToString()) + ":\n" + ret;

            return ret;
        }

        /// <summary>
        /// Loads the department's periods, optionally limited to a range, and keeps only records
        /// whose status equals the close status unless closedOnly is false.
        /// </summary>
        private static IList<ts_DataDutyRosterPeriod> LoadDutyRosterPeriods(ts_DataDienstplanArten department, Zeitraum? period = null, bool closedOnly = true)
        {
            IEnumerable<ts_DataDutyRosterPeriod> ret = new ts_DataDutyRosterPeriod_C(ts_evt.aktConnection, new[] { department }, period);
            if (closedOnly)
            {
                var closeStatus = ts_DataDutyRosterPeriodStatus_C.GetCloseStatus();
                ret = ret.Where(p => p.Status == closeStatus);
            }

            return ret.ToList();
        }

        /// <summary>
        /// Widens the range only when no period record exists for the week and the last closed
        /// period ends before the week starts. For example, if it ended a week earlier, the range
        /// covers that gap week plus the requested week.
        /// </summary>
        private Zeitraum GetPeriod(ts_DataDutyRosterPeriod lastClosedDutyRosterPeriod, ts_DataDutyRosterPeriod weekClosedDutyRosterPeriod, Zeitraum week)
        {
            if (weekClosedDutyRosterPeriod != null)
                return week;

            if (lastClosedDutyRosterPeriod == null)
                return week;

            if (lastClosedDutyRosterPeriod.End < week.Start)
                return new Zeitraum(lastClosedDutyRosterPeriod.End.AddDays(1), week.End);

            return week;
        }

        public void CopyAndClose(ts_DataDienstplanArten department, Zeitraum week)
        {
            var closeStatus = ts_DataDutyRosterPeriodStatus_C.GetCloseStatus();
            var weekClosedDutyRosterPeriod = LoadDutyRosterPeriods(department, week, false).OrderByDescending(p => p.Period).FirstOrDefault();

            // Does nothing, without an error, when the week is already closed, matching the
            // message Check returns.
            if (weekClosedDutyRosterPeriod != null && weekClosedDutyRosterPeriod.Status.IsClosedStatus)
                return;

            var lastClosedDutyRosterPeriod = LoadDutyRosterPeriods(department).OrderByDescending(p => p.Period).FirstOrDefault();

            var period = GetPeriod(lastClosedDutyRosterPeriod, weekClosedDutyRosterPeriod, week);

            ts_DataDienstplanEintrag_C.Copy(this.m_dba, period, this.m_source, this.m_target, department);

            var dutyRosterPeriods = new ts_DataDutyRosterPeriod_C(ts_evt.aktConnection, -1);
  
            var start = period.Start;

            // Splits the range into chunks ending on the next Sunday. The last chunk's end is not
            // clamped to period.End.
            while (start <= period.End)
            {
                var end = start.GetNextWeekday(DayOfWeek.Sunday);


                var dutyRosterPeriod = dutyRosterPeriods.GetNew();
                dutyRosterPeriod.Start = start;
                dutyRosterPeriod.End = end;
                dutyRosterPeriod.Department = department;
                dutyRosterPeriod.Status = closeStatus;

                string message;
                // Stops at the first failed save. Records saved before it stay in place.
                if (!dutyRosterPeriod.Save(out message))
                    throw new Exception(message);

                start = end.AddDays(1);
            }
        }

        public void Open(ts_DataDienstplanArten department, Zeitraum week)
        {
            var draftStatus = ts_DataDutyRosterPeriodStatus_C.GetDraftStatus();

            // A null end makes the range open-ended, so every later closed period is reopened too.
            var allWeeks = new Zeitraum(week.Start, null);

            var weekClosedDutyRosterPeriods = LoadDutyRosterPeriods(department, allWeeks, false).Where(p => p.Status.IsClosedStatus).ToList();
            if (weekClosedDutyRosterPeriods.Count == 0)
                return; 


            var dutyRosterPeriods = new ts_DataDutyRosterPeriod_C(ts_evt.aktConnection, -1);

            foreach (var weekClosedDutyRosterPeriode in weekClosedDutyRosterPeriods)
            {
                // Existing closed records are left unchanged. A new draft record with the same
                // range is added, and the latest-record lookups in Check and CopyAndClose then see
                // the week as not closed.
                var dutyRosterPeriod = dutyRosterPeriods.GetNew();
                dutyRosterPeriod.Start = weekClosedDutyRosterPeriode.Start;
                dutyRosterPeriod.End = weekClosedDutyRosterPeriode.End;
                dutyRosterPeriod.Department = weekClosedDutyRosterPeriode.Department;
                dutyRosterPeriod.Status = draftStatus;

                string message;
                if (!dutyRosterPeriod.Save(out message))
                    throw new Exception(message);
            }
        }

    }
}
