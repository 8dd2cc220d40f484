using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Selects duty roster entries of a period for ts_DataDienstplanEintrag_C (a condition left null is not applied).</summary>
    public class DienstplanFilter
    {
        /// <summary>Which shifts an entry must have.</summary>
        public enum WorkShiftsFilter
        {
            /// <summary>Any entry.</summary>
            All,
            /// <summary>Entries with the first shift only.</summary>
            Shift1,
            /// <summary>Entries with a second or third shift.</summary>
            SplitShifts
        }

        /// <summary>The order of the entries.</summary>
        public enum Sort
        {
            Datum,
            DatumDESC,
            ByAbteilungUndPerson,
            SortNameBereichDatum
        }

        public DienstplanFilter(Zeitraum period)
        {
            Period = period;
        }

        public Zeitraum Period { get; set; }

        /// <summary>The roster kind of the entries.</summary>
        public ts_DataDienstplanEintragArt DienstplanEintragArt { get; set; }

        public IEnumerable<ts_DataPersContract> Contracts { get; set; }

        public ts_DataPersContract Contract { get; set; }

        /// <summary>Entries of contracts placed in the department.</summary>
        public ts_DataDienstplanArten Department { get; set; }

        public IEnumerable<ts_DataDienstplanArten> Departments { get; set; }

        /// <summary>Entries of contracts placed in one of the work areas.</summary>
        public IEnumerable<ts_DataArbeitsbereich> WorkAreas { get; set; }

        /// <summary>Entries with a shift or absence booked to one of the accounts.</summary>
        public IEnumerable<ts_DataZeitkonten> TimeAccounts { get; set; }

        public WorkShiftsFilter? FilterWorkShiftsFilter { get; set; }

        /// <summary>No entries without shifts and types.</summary>
        public bool NoEmpty { get; set; }

        /// <summary>Only entries with working minutes.</summary>
        public bool OnlyWithWorkingtime { get; set; }

        public IEnumerable<DayOfWeek> Weekdays { get; set; }

        /// <summary>Only entries with one of the holiday values (Ft).</summary>
        public IEnumerable<double> HolidayValues { get; set; }

        public Sort Sortby { get; set; }

        /// <summary>Only the first so many entries (in the order of Sortby); null for all.</summary>
        public int? Top { get; set; }
    }
}
