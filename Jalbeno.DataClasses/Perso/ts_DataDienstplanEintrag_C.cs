/*
 * Loads duty roster entries, either by key or by a DienstplanFilter whose set properties become
 * SQL conditions. Weekday filtering, most sort orders and the Top limit then run in memory on the
 * loaded rows. The collection keeps its connection so GetNew can make entries, and LoadZulagen and
 * LoadVertraege fill in related data for all entries with one query each. The static Delete and
 * Copy work on one department, kind and period; Copy replaces the target kind's entries with
 * copies of the source's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The duty roster entries a filter selects, or an empty collection that makes new ones (GetNew).</summary>
    public partial class ts_DataDienstplanEintrag_C : List<ts_DataDienstplanEintrag>
    {
        /// <summary>
        /// Used by GetNew and LoadZulagen; LoadVertraege uses the global active connection instead.
        /// </summary>
        private readonly TsDBA m_connection;

        /// <summary>The entry with the key (-1: none, for a collection that only makes new entries).</summary>
        public ts_DataDienstplanEintrag_C(TsDBA connection, int primaryKey)
        {
            m_connection = connection;
            // Copy passes -1 to get a collection that only serves GetNew.
            AddRange(connection.Load(ts_DataDienstplanEintrag.SelectSql + " WHERE t.DienstplanEintragId = @p0", record => new ts_DataDienstplanEintrag(connection, record), primaryKey));
        }

        public ts_DataDienstplanEintrag_C(TsDBA connection, DienstplanFilter filter)
        {
            m_connection = connection;
            // The period condition uses the start's date as an inclusive lower bound and DayAfter
            // of the end as an exclusive upper bound.
            SqlWhere where = new SqlWhere();
            where.Add("t.Datum >= {0} AND t.Datum < {1}", filter.Period.Start.Date, ts_DataClass.DayAfter(filter.Period.End));
            if (filter.DienstplanEintragArt != null)
                where.Add("t.DienstplanEintragArtId = {0}", filter.DienstplanEintragArt.DienstplanEintragArtId);
            if (filter.Contract != null)
                where.Add("t.ContractID = {0}", filter.Contract.VertragsNr);
            // Duplicate contract numbers are removed before they go into the IN list.
            if (filter.Contracts != null)
                where.AddIn("t.ContractID", filter.Contracts.Select(c => c.VertragsNr).Distinct());
            // Department and Departments are merged into one key list, so setting both selects
            // contracts placed in any of them.
            List<int> departments = new List<int>();
            if (filter.Department != null)
                departments.Add(filter.Department.DienstplanArtenID);
            if (filter.Departments != null)
                departments.AddRange(filter.Departments.Select(d => d.DienstplanArtenID));
            // An entry belongs to a department when its contract is placed in a work area (AB) of
            // that department. where.In turns the keys into the IN list text.
            if (filter.Department != null || filter.Departments != null)
                where.AddRaw("t.ContractID IN (SELECT cp.ContractID FROM PersContractPerso cp JOIN AB ab ON ab.ABId = cp.ABId WHERE ab.DienstplanArtenId IN " + where.In(departments) + ")");
            if (filter.WorkAreas != null)
                where.AddRaw("t.ContractID IN (SELECT cp.ContractID FROM PersContractPerso cp WHERE cp.ABId IN " + where.In(filter.WorkAreas.Select(w => w.ArbeitsbereichId)) + ")");
            if (filter.TimeAccounts != null)
            {
                // Built once and used in all three subqueries: an entry matches when any of its
                // three type slots holds a type of one of the accounts.
                string types = where.In(filter.TimeAccounts.Select(a => a.ZeitKtoNr));
                where.AddRaw("t.AZTNr1 IN (SELECT a.AZTNr FROM AZTypen a WHERE a.ZeitKtoNr IN " + types + ") OR t.AZTNr2 IN (SELECT a.AZTNr FROM AZTypen a WHERE a.ZeitKtoNr IN " + types + ") OR t.AZTNr3 IN (SELECT a.AZTNr FROM AZTypen a WHERE a.ZeitKtoNr IN " + types + ")");
            }
            // Keeps entries that have at least one of the three shift values or types set.
            if (filter.NoEmpty)
                where.AddRaw("t.V1 IS NOT NULL OR t.V2 IS NOT NULL OR t.V3 IS NOT NULL OR t.AZTNr1 IS NOT NULL OR t.AZTNr2 IS NOT NULL OR t.AZTNr3 IS NOT NULL");
            // Keeps only entries with more than zero minutes.
            if (filter.OnlyWithWorkingtime)
                where.Add("t.Minutes > {0}", 0);
            if (filter.HolidayValues != null)
                where.AddIn("t.Ft", filter.HolidayValues);
            // Shift1 keeps entries with only the first shift set; SplitShifts keeps those with a
            // second or third shift.
            if (filter.FilterWorkShiftsFilter == DienstplanFilter.WorkShiftsFilter.Shift1)
                where.AddRaw("t.V1 IS NOT NULL AND t.V2 IS NULL AND t.V3 IS NULL");
            else if (filter.FilterWorkShiftsFilter == DienstplanFilter.WorkShiftsFilter.SplitShifts)
                where.AddRaw("t.V2 IS NOT NULL OR t.V3 IS NOT NULL");

            // The SQL sorts by date and then contract, and this stays the final order unless
            // Sortby picks another one below.
            IEnumerable<ts_DataDienstplanEintrag> entries = connection.Load(ts_DataDienstplanEintrag.SelectSql + where + " ORDER BY t.Datum, t.ContractID", record => new ts_DataDienstplanEintrag(connection, record), where.Values);
            // The weekday filter runs in memory on Datum, so Top further down counts only the rows
            // left after it.
            if (filter.Weekdays != null)
            {
                HashSet<DayOfWeek> days = new HashSet<DayOfWeek>(filter.Weekdays);
                entries = entries.Where(e => days.Contains(e.Datum.DayOfWeek));
            }
            switch (filter.Sortby)
            {
                case DienstplanFilter.Sort.DatumDESC:
                    entries = entries.OrderByDescending(e => e.Datum);
                    break;
                case DienstplanFilter.Sort.ByAbteilungUndPerson:
                    // Entries whose contract has no placement get an empty key and sort first;
                    // entries with the same key then sort by date.
                    entries = entries.OrderBy(e => e.Vertrag.ContractPerso == null ? string.Empty : e.Vertrag.ContractPerso.SortKey).ThenBy(e => e.Datum);
                    break;
                case DienstplanFilter.Sort.SortNameBereichDatum:
                    // Contracts without a placement count as work area 0.
                    entries = entries.OrderBy(e => e.Vertrag.PersonName).ThenBy(e => e.Vertrag.ContractPerso == null ? 0 : e.Vertrag.ContractPerso.ArbeitsbereichId).ThenBy(e => e.Datum);
                    break;
            }
            // Applied after filtering and sorting, so it takes the first rows in the chosen order.
            if (filter.Top != null)
                entries = entries.Take(filter.Top.Value);
            AddRange(entries);
        }

        /// <summary>A new entry (saved with Save; it needs a contract, a kind and a date).</summary>
        public ts_DataDienstplanEintrag GetNew()
        {
            // The new entry joins this collection at once but is stored only by its own Save.
            var result = new ts_DataDienstplanEintrag(m_connection);
            Add(result);
            return result;
        }

        /// <summary>Loads the bonuses of all entries with one query.</summary>
        public void LoadZulagen()
        {
            // An empty collection skips the query.
            if (Count == 0)
                return;
            // Fetches the bonuses of all entries in one query and groups them by entry key. An
            // entry without bonuses gets an empty list, because a lookup returns an empty sequence
            // for a missing key.
            ILookup<int, ts_DataZulagenDienstplan> bonuses = new ts_DataZulagenDienstplan_C(m_connection, this).ToLookup(z => z.DienstplanID);
            foreach (ts_DataDienstplanEintrag entry in this)
                entry.Zulagen = bonuses[entry.DienstplanID].ToList();
        }

        /// <summary>Deletes the entries of the kind in the period of the contracts placed in the department.</summary>
        public static void Delete(ts_DataDienstplanEintragArt kind, TsDBA connection, ts_DataDienstplanArten department, Zeitraum period)
        {
            // Each entry is loaded and then deleted with its own statement.
            foreach (ts_DataDienstplanEintrag entry in new ts_DataDienstplanEintrag_C(connection, new DienstplanFilter(period) { DienstplanEintragArt = kind, Department = department }))
                entry.Delete();
        }

        /// <summary>
        /// Copies the entries of the kind source in the period of the department's contracts into the
        /// kind target: the target's entries of the period are replaced.
        /// </summary>
        public static void Copy(TsDBA connection, Zeitraum period, ts_DataDienstplanEintragArt source, ts_DataDienstplanEintragArt target, ts_DataDienstplanArten department)
        {
            // With the same kind for source and target, the delete below would remove the source
            // before it is read, so nothing is done.
            if (source.DienstplanEintragArtId == target.DienstplanEintragArtId)
                return;
            // The target's entries are deleted first, so the copies replace them instead of adding
            // to them.
            Delete(target, connection, department, period);
            var copies = new ts_DataDienstplanEintrag_C(connection, -1);
            foreach (ts_DataDienstplanEintrag entry in new ts_DataDienstplanEintrag_C(connection, new DienstplanFilter(period) { DienstplanEintragArt = source, Department = department }))
            {
                ts_DataDienstplanEintrag copy = copies.GetNew();
                copy.Vertrag = entry.Vertrag;
                copy.DienstplaneintragArt = target;
                copy.Datum = entry.Datum;
                // Contract, kind and date are set before ApplyDataFrom, and the minute totals and
                // cost unit are copied explicitly after it.
                copy.ApplyDataFrom(entry);
                copy.WorkingMinutes = entry.WorkingMinutes;
                copy.TotalWorkingMinutes = entry.TotalWorkingMinutes;
                copy.RegularWorkingTimeMinutes = entry.RegularWorkingTimeMinutes;
                copy.WorkingMinutesShift1 = entry.WorkingMinutesShift1;
                copy.WorkingMinutesShift2 = entry.WorkingMinutesShift2;
                copy.CostUnitID = entry.CostUnitID;
                string error;
                // A failed save throws and stops the copy. Nothing in this method undoes the
                // deletes and saves already done.
                if (!copy.Save(out error))
                    throw new InvalidOperationException(error);
            }
        }

        /// <summary>Loads the contracts of all entries with one query.</summary>
        public void LoadVertraege()
        {
            if (Count == 0)
                return;
            // Uses the global active connection, not the one the collection was built with.
            TsDBA connection = Global.ts_evt.aktConnection;
            // Each contract number is queried once, however many entries share it.
            SqlWhere where = new SqlWhere().AddIn("t.ContractID", this.Select(e => e.VertragsNr).Distinct());
            Dictionary<int, ts_DataPersContract> contracts = connection.Load(ts_DataPersContract.SelectSql + where, record => new ts_DataPersContract(connection, record), where.Values).ToDictionary(c => c.VertragsNr);
            foreach (ts_DataDienstplanEintrag entry in this)
            {
                ts_DataPersContract contract;
                // An entry whose contract is not found keeps its current Vertrag.
                if (contracts.TryGetValue(entry.VertragsNr, out contract))
                    entry.Vertrag = contract;
            }
        }
    }
}
