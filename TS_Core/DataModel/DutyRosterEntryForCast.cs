/*
 * Presents a person's casts of one day through the duty roster entry interface, so code that reads
 * roster days can handle them like any roster entry. Times, shift counts and working minutes come
 * from the casts, sorted by start. Contract, notes, allowances and the other roster data pass
 * through to the wrapped entry, which may be null. Without an entry these members give neutral
 * values instead: zero, empty text, false or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.DataModel
{
    /// <summary>
    /// A day of a duty roster whose shifts are the casts of the person (up to three, in their order): the
    /// times come from the casts, the rest from the roster entry of the day (none on a day without one).
    /// </summary>
    public class DutyRosterEntryForCast : IDataDienstplanEintrag
    {
        /// <summary>
        /// The roster entry of the day, or null; every pass-through member checks it before use.
        /// </summary>
        private readonly IDataDienstplanEintrag m_entry;

        public DutyRosterEntryForCast(IDataDienstplanEintrag entry, CastShift[] castShifts)
        {
            m_entry = entry;
            // Sorting here makes the shift numbers follow the order in time: casts given at 14:00
            // and 09:00 become shift 1 at 09:00 and shift 2 at 14:00.
            CastShifts = castShifts.OrderBy(c => c.Start).ToArray();
        }

        public CastShift[] CastShifts { get; private set; }

        /// <summary>
        /// Maps a zero-based shift index to that cast's period, or to null when there are fewer
        /// casts, so index 3 and above always give null.
        /// </summary>
        private Zeitraum? CastPeriod(int index)
        {
            return index < CastShifts.Length ? CastShifts[index].Period : (Zeitraum?)null;
        }

        /// <summary>
        /// Without an entry the date is the day of the earliest cast, so at least one cast is
        /// needed in that case.
        /// </summary>
        public DateTime Datum { get { return m_entry != null ? m_entry.Datum : CastShifts[0].Start.Date; } }
        public ts_DataPersContract Vertrag { get { return m_entry == null ? null : m_entry.Vertrag; } }
        public int VertragsNr { get { return m_entry == null ? 0 : m_entry.VertragsNr; } }
        public int DienstplanEintragArtId { get { return m_entry == null ? 0 : m_entry.DienstplanEintragArtId; } }
        /// <summary>
        /// Without an entry the kind of entry is taken from GetArbeitsplan of
        /// ts_DataDienstplanEintragArt_C.
        /// </summary>
        public ts_DataDienstplanEintragArt DienstplaneintragArt { get { return m_entry == null ? ts_DataDienstplanEintragArt_C.GetArbeitsplan() : m_entry.DienstplaneintragArt; } }
        public DateTime? V1 { get { return CastShifts.Length > 0 ? CastShifts[0].Start : (DateTime?)null; } }
        public DateTime? V2 { get { return CastShifts.Length > 1 ? CastShifts[1].Start : (DateTime?)null; } }
        public DateTime? V3 { get { return CastShifts.Length > 2 ? CastShifts[2].Start : (DateTime?)null; } }
        public DateTime? B1 { get { return CastShifts.Length > 0 ? CastShifts[0].End : (DateTime?)null; } }
        public DateTime? B2 { get { return CastShifts.Length > 1 ? CastShifts[1].End : (DateTime?)null; } }
        public DateTime? B3 { get { return CastShifts.Length > 2 ? CastShifts[2].End : (DateTime?)null; } }
        public ts_DataAZTypen Azt1 { get { return null; } }
        public ts_DataAZTypen Azt2 { get { return null; } }
        public ts_DataAZTypen Azt3 { get { return null; } }
        public string Bemerkung { get { return m_entry == null ? string.Empty : m_entry.Bemerkung; } }
        public bool NoPause { get { return m_entry != null && m_entry.NoPause; } }
        /// <summary>
        /// Sums the exact durations of all casts and truncates once: 09:00–12:30 and 14:00–17:00
        /// give 210 + 180 = 390 minutes. A fourth cast counts here even though no V or B property
        /// shows it.
        /// </summary>
        public int WorkingMinutes { get { return (int)CastShifts.Sum(c => (c.End - c.Start).TotalMinutes); } }
        public int TotalWorkingMinutes { get { return WorkingMinutes; } }
        public int RegularWorkingTimeMinutes { get { return m_entry == null ? 0 : m_entry.RegularWorkingTimeMinutes; } }
        public int WorkingMinutesShift1 { get { return CastShifts.Length > 0 ? (int)(CastShifts[0].End - CastShifts[0].Start).TotalMinutes : 0; } }
        public int WorkingMinutesShift2 { get { return CastShifts.Length > 1 ? (int)(CastShifts[1].End - CastShifts[1].Start).TotalMinutes : 0; } }
        public double Ft { get { return m_entry == null ? 0 : m_entry.Ft; } }
        public ts_DataFeiertag Feiertag { get { return m_entry == null ? null : m_entry.Feiertag; } }
        public double FreeCount { get { return 0; } }
        public double WorkPercent { get { return m_entry == null ? 0 : m_entry.WorkPercent; } }
        public int CountWorkShifts { get { return CastShifts.Length; } }
        public DateTime Start { get { return CastShifts.Length > 0 ? CastShifts[0].Start : Datum; } }
        /// <summary>
        /// Takes the latest end, not the end of the last-started cast, because casts may overlap:
        /// 09:00–18:00 and 10:00–12:00 end at 18:00.
        /// </summary>
        public DateTime End { get { return CastShifts.Length > 0 ? CastShifts.Max(c => c.End) : Datum; } }
        public int DienstplanID { get { return m_entry == null ? 0 : m_entry.DienstplanID; } }
        /// <summary>
        /// Without an entry a new empty list comes back on every read, so anything added to it is
        /// not kept.
        /// </summary>
        public IList<ts_DataZulagenDienstplan> ZulagenWert { get { return m_entry == null ? new List<ts_DataZulagenDienstplan>() : m_entry.ZulagenWert; } }
        public string ShiftNote2 { get { return m_entry == null ? string.Empty : m_entry.ShiftNote2; } }
        public string ShiftNote3 { get { return m_entry == null ? string.Empty : m_entry.ShiftNote3; } }
        public bool AzBerechnen { get { return m_entry == null || m_entry.AzBerechnen; } }
        public double DayOffCredit { get { return m_entry == null ? 0 : m_entry.DayOffCredit; } }
        /// <summary>
        /// The day is empty only when there is no cast and the entry is missing or empty itself. A
        /// single cast makes the day non-empty.
        /// </summary>
        public bool IsEmpty { get { return CastShifts.Length == 0 && (m_entry == null || m_entry.IsEmpty); } }
        public bool IsFree { get { return false; } }

        public ts_DataAZTypen GetAzTyp(ts_Schicht shift) { return null; }
        public int GetNumberOfShifts() { return CastShifts.Length; }
        public bool HasArbeitszeit() { return CastShifts.Length > 0; }
        public bool HasSingleAzTyp() { return false; }
        public bool IstLeer(ts_Schicht shift) { return GetPeriodOfShift(shift) == null; }
        public DateTime? GetFirstVon() { return V1; }
        public DateTime? GetLatestBis() { return CastShifts.Length > 0 ? CastShifts.Max(c => c.End) : (DateTime?)null; }
        /// <summary>
        /// Schicht1 maps to index 0, Schicht2 to index 1, and any other value to index 2.
        /// </summary>
        public Zeitraum? GetPeriodOfShift(ts_Schicht shift) { return CastPeriod(shift == ts_Schicht.Schicht1 ? 0 : shift == ts_Schicht.Schicht2 ? 1 : 2); }

        public IList<WorkShift> GetWorkShifts()
        {
            var shifts = new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 };
            // Keeps only the shifts that have a cast, so two casts give work shifts for Schicht1
            // and Schicht2 only. The last argument of each WorkShift is null.
            return shifts.Where(s => GetPeriodOfShift(s) != null).Select(s => new WorkShift(this, s, GetPeriodOfShift(s), null)).ToList();
        }

        public Zeitraum? GetPeriodOfShift(int index) { return CastPeriod(index); }
        public ts_DataAZTypen GetAzTyp(int index) { return null; }
        public int GetPresentWorkingMinutes() { return WorkingMinutes; }
        public bool ContainsZeitkonto(ts_DataZeitkonten.eFormula formula, bool everyDay) { return m_entry != null && m_entry.ContainsZeitkonto(formula, everyDay); }
        public bool ContainsZeitkonto(ts_DataZeitkonten account, bool everyDay) { return m_entry != null && m_entry.ContainsZeitkonto(account, everyDay); }
    }
}
