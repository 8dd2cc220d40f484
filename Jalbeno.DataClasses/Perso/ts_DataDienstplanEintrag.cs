/*
 * Holds one duty-roster day of a contract with up to three shifts. It is loaded from a record of
 * SelectSql and written back with Save or Delete. Shift times live in six private fields. Their
 * setters move each time onto the entry's date and push an end at or before its start to the next
 * day. GetValues lays out the stored values in one fixed order. The snapshot m_original, IsDirty,
 * RejectChanges, CompareOriginalValueWith, OnlyShiftTimesDiffer and Save's parameters all read
 * that layout by position. Types, cost units and holidays come by key from ts_evt.BasicCache,
 * while the contract and bonuses load on first read and are kept; ApplyTemplate and ApplyDataFrom
 * change shifts and then call BerechneStunden to recompute the minutes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// One row of the table DienstplanEintrag: a day of a contract in a duty roster (of a kind, the work
    /// plan or another roster): up to three shifts with their times or shift/absence types, notes, and
    /// the minutes BerechneStunden computes (worked, credited for absences, the day's regular time).
    /// A shift's times carry the entry's date; an end before the start lies on the next day.
    /// </summary>
    public partial class ts_DataDienstplanEintrag : ts_DataClass, IDataDienstplanEintrag, IDataClass
    {
        /// <summary>
        /// Columns 0 to 32 line up with the Field indexes the record constructor reads;
        /// LastModified and UserModified follow at the end and are not read here by index.
        /// </summary>
        internal const string SelectSql = "SELECT t.DienstplanEintragId, t.ContractID, t.DienstplanEintragArtId, t.Datum, t.V1, t.B1, t.V2, t.B2, t.V3, t.B3, t.AZTNr1, t.AZTNr2, t.AZTNr3, t.Bemerkung, t.ShiftNote2, t.ShiftNote3, t.NoPause, t.AzBerechnen, t.Ft, t.Minutes, t.TotalWorkingMinutes, t.RegularWorkingTimeMinutes, t.WorkingMinutesShift1, t.WorkingMinutesShift2, t.CostUnitID, t.BackColor1, t.BackColor2, t.BackColor3, t.ForeColor1, t.ForeColor2, t.ForeColor3, t.DayOffCredit, t.Status1, t.LastModified, t.UserModified FROM DienstplanEintrag t";

        private const int ColumnCount = 32;

        /// <summary>
        /// Snapshot from GetValues taken on load and after each save; null for an entry never
        /// loaded or saved, which keeps IsDirty true.
        /// </summary>
        private object[] m_original;
        /// <summary>
        /// Contract cache, filled on the first read of Vertrag or by its setter.
        /// </summary>
        private ts_DataPersContract m_contract;
        /// <summary>
        /// Bonus cache, filled on the first read of Zulagen or through its internal setter.
        /// </summary>
        private IList<ts_DataZulagenDienstplan> m_bonuses;

        /// <summary>
        /// A new, unsaved entry: DienstplanID stays 0 so IsNew holds, minutes are computed from the
        /// shifts by default, and there is no snapshot yet.
        /// </summary>
        internal ts_DataDienstplanEintrag(TsDBA connection) : base(connection)
        {
            AzBerechnen = true;
            m_original = null;
        }

        internal ts_DataDienstplanEintrag(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DienstplanID = Field<int>(record, 0);
            VertragsNr = Field<int>(record, 1);
            DienstplanEintragArtId = Field<int>(record, 2);
            Datum = Field<DateTime>(record, 3);
            // The times go straight into the fields rather than through the setters, so the stored
            // dates, including ends on the next day, are kept as read instead of being placed
            // again by OnDate and EndAfter.
            m_v1 = Field<DateTime?>(record, 4);
            m_b1 = Field<DateTime?>(record, 5);
            m_v2 = Field<DateTime?>(record, 6);
            m_b2 = Field<DateTime?>(record, 7);
            m_v3 = Field<DateTime?>(record, 8);
            m_b3 = Field<DateTime?>(record, 9);
            AZTNr1 = Field<int?>(record, 10);
            AZTNr2 = Field<int?>(record, 11);
            AZTNr3 = Field<int?>(record, 12);
            Bemerkung = Field<string>(record, 13);
            ShiftNote2 = Field<string>(record, 14);
            ShiftNote3 = Field<string>(record, 15);
            NoPause = Field<bool>(record, 16);
            AzBerechnen = Field<bool>(record, 17);
            Ft = Field<double>(record, 18);
            WorkingMinutes = Field<int>(record, 19);
            TotalWorkingMinutes = Field<int>(record, 20);
            RegularWorkingTimeMinutes = Field<int>(record, 21);
            WorkingMinutesShift1 = Field<int>(record, 22);
            WorkingMinutesShift2 = Field<int>(record, 23);
            CostUnitID = Field<int?>(record, 24);
            // Colour columns 25 to 30 become m_colors: three background colours, then three
            // foreground colours, as ARGB integers with 0 for none.
            m_colors = new[] { Field<int>(record, 25), Field<int>(record, 26), Field<int>(record, 27), Field<int>(record, 28), Field<int>(record, 29), Field<int>(record, 30) };
            DayOffCredit = Field<double>(record, 31);
            // Stored as an integer and cast to the flag enum.
            Status1 = (PlanningStatus)Field<int>(record, 32);
            // Taken last, after every field is set, so a freshly loaded entry is not dirty.
            m_original = GetValues();
        }

        public override int Value
        {
            get { return DienstplanID; }
        }

        public int DienstplanID { get; private set; }

        public int VertragsNr { get; private set; }

        public int DienstplanEintragArtId { get; private set; }

        public DateTime Datum { get; set; }

        /// <summary>
        /// Start (V) and end (B) of shifts 1 to 3; GetTimes and GetValues read them directly.
        /// </summary>
        private DateTime? m_v1, m_b1, m_v2, m_b2, m_v3, m_b3;
        /// <summary>
        /// Indexes 0 to 2 hold the background colours of shifts 1 to 3, indexes 3 to 5 their
        /// foreground colours; 0 means no colour.
        /// </summary>
        private int[] m_colors = new int[6];

        public DateTime? V1
        {
            get { return m_v1; }
            // A new start moves onto Datum's date, then the kept end is placed again relative to
            // it; e.g. a start of 22:00 with an end of 06:00 puts the end at 06:00 the next day.
            set { m_v1 = OnDate(value); m_b1 = EndAfter(m_v1, m_b1); }
        }

        public DateTime? B1
        {
            get { return m_b1; }
            // The end's time of day is placed after the current start by EndAfter; with no start
            // it stays on Datum's date.
            set { m_b1 = EndAfter(m_v1, OnDate(value)); }
        }

        public DateTime? V2
        {
            get { return m_v2; }
            set { m_v2 = OnDate(value); m_b2 = EndAfter(m_v2, m_b2); }
        }

        public DateTime? B2
        {
            get { return m_b2; }
            set { m_b2 = EndAfter(m_v2, OnDate(value)); }
        }

        public DateTime? V3
        {
            get { return m_v3; }
            set { m_v3 = OnDate(value); m_b3 = EndAfter(m_v3, m_b3); }
        }

        public DateTime? B3
        {
            get { return m_b3; }
            set { m_b3 = EndAfter(m_v3, OnDate(value)); }
        }

        /// <summary>
        /// The withDate properties return the same values as V1 to B3, which already carry the
        /// date.
        /// </summary>
        public DateTime? V1withDate
        {
            get { return V1; }
        }

        public DateTime? V2withDate
        {
            get { return V2; }
        }

        public DateTime? V3withDate
        {
            get { return V3; }
        }

        public DateTime? B1withDate
        {
            get { return B1; }
        }

        public DateTime? B2withDate
        {
            get { return B2; }
        }

        public DateTime? B3withDate
        {
            get { return B3; }
        }

        public int? AZTNr1 { get; set; }

        public int? AZTNr2 { get; set; }

        public int? AZTNr3 { get; set; }

        public string Bemerkung { get; set; }

        public string ShiftNote2 { get; set; }

        public string ShiftNote3 { get; set; }

        public bool NoPause { get; set; }

        /// <summary>The minutes are computed from the shifts (else they were entered by hand).</summary>
        public bool AzBerechnen { get; set; }

        /// <summary>The holiday value: 1 for a holiday worked, -1 for a day off taken for one, 100 for a holiday paid out; 0 otherwise.</summary>
        public double Ft { get; set; }

        /// <summary>
        /// Minutes worked; BerechneStunden overwrites it only while AzBerechnen is true.
        /// </summary>
        public int WorkingMinutes { get; set; }

        /// <summary>
        /// Worked minutes plus the credited minutes of shifts 1 and 2, as BerechneStunden adds
        /// them.
        /// </summary>
        public int TotalWorkingMinutes { get; set; }

        /// <summary>The worked minutes (the column Minutes).</summary>
        public int Minutes
        {
            // Save writes this same value to the column Minutes through GetValues.
            get { return WorkingMinutes; }
        }

        /// <summary>An entry without shift times, shift or absence types and notes.</summary>
        public bool IsEmpty
        {
            // Save applies the same test to decide whether to delete the row, except that it also
            // keeps an entry with a booked bonus.
            get { return !HasArbeitszeitTypen() && !HasArbeitszeit() && string.IsNullOrEmpty(Bemerkung) && string.IsNullOrEmpty(ShiftNote2) && string.IsNullOrEmpty(ShiftNote3); }
        }

        public int RegularWorkingTimeMinutes { get; set; }

        public int WorkingMinutesShift1 { get; set; }

        public int WorkingMinutesShift2 { get; set; }

        public int? CostUnitID { get; set; }

        /// <summary>
        /// Color.Empty has ARGB 0, so it round-trips as "no colour" through ColorAt.
        /// </summary>
        public Color BackColor1 { get { return ColorAt(0); } set { m_colors[0] = value.ToArgb(); } }

        public Color BackColor2 { get { return ColorAt(1); } set { m_colors[1] = value.ToArgb(); } }

        public Color BackColor3 { get { return ColorAt(2); } set { m_colors[2] = value.ToArgb(); } }

        public Color ForeColor1 { get { return ColorAt(3); } set { m_colors[3] = value.ToArgb(); } }

        public Color ForeColor2 { get { return ColorAt(4); } set { m_colors[4] = value.ToArgb(); } }

        public Color ForeColor3 { get { return ColorAt(5); } set { m_colors[5] = value.ToArgb(); } }

        public ts_DataPersContract Vertrag
        {
            // Loads the contract by VertragsNr on the first read and keeps it; when none is found
            // it stays null and the load is tried again on the next read.
            get { return m_contract ?? (m_contract = new ts_DataPersContract_C(Connection, VertragsNr).FirstOrDefault()); }
            set
            {
                m_contract = value;
                // Keeps the key in step so Save writes the new contract.
                VertragsNr = value.VertragsNr;
            }
        }

        public ts_DataDienstplanEintragArt DienstplaneintragArt
        {
            // Nothing is kept here: each read looks the kind up by key in the basic cache.
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanEintragArt>(ts_BasicData.DienstplanEintragArt, DienstplanEintragArtId); }
            set { DienstplanEintragArtId = value.DienstplanEintragArtId; }
        }

        public ts_DataAZTypen Azt1
        {
            // Setting null clears the key; a type is stored only by its AZTNr.
            get { return AzTyp(AZTNr1); }
            set { AZTNr1 = value == null ? (int?)null : value.AZTNr; }
        }

        public ts_DataAZTypen Azt2
        {
            get { return AzTyp(AZTNr2); }
            set { AZTNr2 = value == null ? (int?)null : value.AZTNr; }
        }

        public ts_DataAZTypen Azt3
        {
            get { return AzTyp(AZTNr3); }
            set { AZTNr3 = value == null ? (int?)null : value.AZTNr; }
        }

        public ts_DataCostUnit CostUnit
        {
            // Searches the cached cost units by Value; a key not among them gives null.
            get { return CostUnitID == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.Value == CostUnitID.Value); }
            set { CostUnitID = value == null ? (int?)null : value.Value; }
        }

        public ts_DataFeiertag Feiertag
        {
            get { return ts_evt.BasicCache.GetHoliday(Datum); }
        }

        public double WorkPercent
        {
            // Without a contract or its placement the entry counts as 100 percent.
            get { return Vertrag == null || Vertrag.ContractPerso == null ? 100 : Vertrag.ContractPerso.WorkingPercentByDate(Datum); }
        }

        /// <summary>A free day counts 1 when it is the day's only absence, else 0.5 for each free absence.</summary>
        public double FreeCount
        {
            get
            {
                // Only the types of shifts 1 and 2 are considered.
                ts_DataAZTypen[] absences = new[] { Azt1, Azt2 }.Where(a => a != null).ToArray();
                int free = absences.Count(a => a.TimeAccount != null && a.TimeAccount.IsFree);
                if (free == 0)
                    return 0;
                // Examples: one free type and no times gives 1; a free type beside a sickness type
                // gives 0.5; two free types give 1; one free type with shift times gives 0.5.
                return absences.Length == 1 && !HasArbeitszeit() ? 1 : free * 0.5;
            }
        }

        /// <summary>The day is a free day.</summary>
        public bool IsFree
        {
            get { return FreeCount > 0; }
        }

        public int CountWorkShifts
        {
            // Counts only shifts that have both a start and an end.
            get { return GetShiftData(this).Count; }
        }

        public DateTime Start
        {
            // Falls back to Datum when no shift has times.
            get { return GetFirstVon() ?? Datum; }
        }

        public DateTime End
        {
            get { return GetLatestBis() ?? Datum; }
        }

        /// <summary>True until the row is saved.</summary>
        public bool IsNew
        {
            // Delete sets the id back to 0, so a deleted entry counts as new again.
            get { return DienstplanID == 0; }
        }

        /// <summary>The entry differs from what was loaded or saved last.</summary>
        public bool IsDirty
        {
            // Compares every value of GetValues position by position, including the computed
            // minutes and Status1.
            get { return m_original == null || !m_original.SequenceEqual(GetValues()); }
        }

        /// <summary>The entry lies in a closed month of its department, so it is not changed.</summary>
        public bool IsLocked
        {
            get
            {
                ts_DataPersContractPerso place = Vertrag == null ? null : Vertrag.ContractPerso;
                // Needs the contract's placement, its department and that department's roster
                // kind; if any of them is missing the entry is not locked. The check is inclusive:
                // a day equal to MonthClosedUntil is locked.
                return place != null && place.Arbeitsbereich != null && place.Arbeitsbereich.DienstplanArten != null
                       && Datum.Date <= place.Arbeitsbereich.DienstplanArten.MonthClosedUntil;
            }
        }

        /// <summary>The bonuses booked on the entry (ts_DataDienstplanEintrag_C.LoadZulagen loads them for many entries at once).</summary>
        /// <summary>The days off the entry earns (taken over from the shift cycle).</summary>
        public double DayOffCredit { get; set; }

        /// <summary>The bonuses of the entry (the same as Zulagen).</summary>
        public IList<ts_DataZulagenDienstplan> ZulagenWert
        {
            get { return Zulagen; }
        }

        public IList<ts_DataZulagenDienstplan> Zulagen
        {
            // On the first read the bonuses are loaded through a collection built for this one
            // entry.
            get { return m_bonuses ?? (m_bonuses = new ts_DataZulagenDienstplan_C(Connection, new[] { this }).ToList()); }
            internal set { m_bonuses = value; }
        }

        #region shifts

        public ts_DataAZTypen GetAzTyp(ts_Schicht shift)
        {
            switch (shift)
            {
                case ts_Schicht.Schicht1:
                    return Azt1;
                case ts_Schicht.Schicht2:
                    return Azt2;
                default:
                    return Azt3;
            }
        }

        /// <summary>The shift or absence type of the shift by its number (0 for the first).</summary>
        public ts_DataAZTypen GetAzTyp(int index)
        {
            // Index 0 maps to Schicht1 by adding 1 before the cast.
            return GetAzTyp((ts_Schicht)(index + 1));
        }

        /// <summary>The period of the index-th shift (0 the first).</summary>
        public Zeitraum? GetPeriodOfShift(int index)
        {
            // Any index other than 0 or 1 gives the third shift.
            return GetPeriodOfShift(index == 0 ? ts_Schicht.Schicht1 : index == 1 ? ts_Schicht.Schicht2 : ts_Schicht.Schicht3);
        }

        public Zeitraum? GetPeriodOfShift(ts_Schicht shift)
        {
            DateTime? start, end;
            GetTimes(shift, out start, out end);
            // A shift with only a start or only an end counts as having no times.
            return start != null && end != null ? new Zeitraum(start.Value, end.Value) : (Zeitraum?)null;
        }

        /// <summary>The shift has times.</summary>
        public bool IstArbeitszeit(ts_Schicht shift)
        {
            return GetPeriodOfShift(shift) != null;
        }

        /// <summary>The shift has a shift or absence type but no times.</summary>
        public bool IstArbeitszeitTyp(ts_Schicht shift)
        {
            return !IstArbeitszeit(shift) && GetAzTyp(shift) != null;
        }

        /// <summary>The shift has neither times nor a type.</summary>
        public bool IstLeer(ts_Schicht shift)
        {
            return !IstArbeitszeit(shift) && GetAzTyp(shift) == null;
        }

        /// <summary>The minutes of the shift: its duration, or the minutes credited for its absence.</summary>
        public int GetWorkingMinutes(ts_Schicht shift)
        {
            Zeitraum? period = GetPeriodOfShift(shift);
            if (period != null)
                return (int)period.Value.GetTimeSpan().TotalMinutes;
            // Only shifts 1 and 2 have columns for credited minutes, so the third shift without
            // times gives 0. The values are those BerechneStunden last stored, not computed here.
            return shift == ts_Schicht.Schicht1 ? WorkingMinutesShift1 : shift == ts_Schicht.Schicht2 ? WorkingMinutesShift2 : 0;
        }

        public bool HasArbeitszeit()
        {
            // Only shifts with both a start and an end count; a type alone does not.
            return GetShiftData(this).Count > 0;
        }

        /// <summary>The entry has shift or absence types (with or without times).</summary>
        public bool HasArbeitszeitTypen()
        {
            return Azt1 != null || Azt2 != null || Azt3 != null;
        }

        /// <summary>The entry has exactly one shift or absence type.</summary>
        public bool HasSingleAzTyp()
        {
            // Counts the keys, so a key whose type is not in the cache still counts, unlike in
            // HasArbeitszeitTypen.
            return new[] { AZTNr1, AZTNr2, AZTNr3 }.Count(n => n != null) == 1;
        }

        /// <summary>The number of shifts that have times or a type.</summary>
        public int GetNumberOfShifts()
        {
            // A shift counts when it has times or a type.
            return new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 }.Count(s => !IstLeer(s));
        }

        public DateTime? GetFirstVon()
        {
            List<WorkShift> shifts = GetShiftData(this);
            // The earliest start of the timed shifts; ends past midnight carry the next day's
            // date, so GetLatestBis can lie after Datum.
            return shifts.Count == 0 ? (DateTime?)null : shifts.Min(s => s.Period.Value.Start);
        }

        public DateTime? GetLatestBis()
        {
            List<WorkShift> shifts = GetShiftData(this);
            return shifts.Count == 0 ? (DateTime?)null : shifts.Max(s => s.Period.Value.End);
        }

        public WorkShift GetWorkShift(ts_Schicht shift)
        {
            // Built for any shift, empty or not.
            return new WorkShift(this, shift);
        }

        /// <summary>The shifts of the entry that have times or a type.</summary>
        public IList<WorkShift> GetWorkShifts()
        {
            // Empty shifts are skipped, so the list holds 0 to 3 items in shift order, not in time
            // order.
            return new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 }.Where(s => !IstLeer(s)).Select(s => new WorkShift(this, s)).ToList();
        }

        /// <summary>The minutes present at work (without credited absences).</summary>
        public int GetPresentWorkingMinutes()
        {
            return WorkingMinutes;
        }

        /// <summary>Whether a shift books to an account with the formula (everyDay: absences without minutes count too).</summary>
        public bool ContainsZeitkonto(ts_DataZeitkonten.eFormula formula, bool everyDay)
        {
            return ContainsZeitkonto(a => a.Formula == formula, everyDay);
        }

        public bool ContainsZeitkonto(ts_DataZeitkonten account, bool everyDay)
        {
            return account != null && ContainsZeitkonto(a => a.ZeitKtoNr == account.ZeitKtoNr, everyDay);
        }

        private bool ContainsZeitkonto(Func<ts_DataZeitkonten, bool> match, bool everyDay)
        {
            // A shift matches when its type books to a matching account and, unless everyDay is
            // set, it has times, credited minutes or an absence type.
            return GetWorkShifts().Any(s => s.AbsentShift != null && s.AbsentShift.TimeAccount != null && match(s.AbsentShift.TimeAccount)
                                            && (everyDay || s.Period != null || GetWorkingMinutes(s.Shift) > 0 || s.AbsentShift.IsAbsend));
        }

        /// <summary>Removes the times, type and colours of the shift.</summary>
        public void DeleteShift(ts_Schicht shift)
        {
            switch (shift)
            {
                case ts_Schicht.Schicht1:
                    // The fields are cleared directly, bypassing the setters.
                    m_v1 = m_b1 = null;
                    AZTNr1 = null;
                    break;
                case ts_Schicht.Schicht2:
                    m_v2 = m_b2 = null;
                    AZTNr2 = null;
                    break;
                default:
                    m_v3 = m_b3 = null;
                    AZTNr3 = null;
                    break;
            }
            // The shift's number less one picks its background colour, and the slot three further
            // on picks its foreground colour.
            int index = (int)shift - 1;
            m_colors[index] = 0;
            m_colors[index + 3] = 0;
        }

        /// <summary>Sets the type into the first shift; a type with default times sets those times.</summary>
        public void ApplyTemplateForAzt1(ts_DataAZTypen type)
        {
            ApplyTemplate(ts_Schicht.Schicht1, type);
        }

        public void ApplyTemplateForAzt2(ts_DataAZTypen type)
        {
            ApplyTemplate(ts_Schicht.Schicht2, type);
        }

        public void ApplyTemplateForAzt3(ts_DataAZTypen type)
        {
            ApplyTemplate(ts_Schicht.Schicht3, type);
        }

        private void ApplyTemplate(ts_Schicht shift, ts_DataAZTypen type)
        {
            // Clears the shift first, so a null type or a type with AZTNr 0 leaves the shift
            // empty.
            DeleteShift(shift);
            if (type == null || type.AZTNr == 0)
                return;
            // Only the times of day of the type's default times are used, placed on the entry's
            // date.
            DateTime? start = type.Von == null ? (DateTime?)null : Datum.Date + type.Von.Value.TimeOfDay;
            DateTime? end = type.Bis == null ? (DateTime?)null : Datum.Date + type.Bis.Value.TimeOfDay;
            switch (shift)
            {
                case ts_Schicht.Schicht1:
                    AZTNr1 = type.AZTNr;
                    // The start is set before the end, so EndAfter puts an end at or before the
                    // start on the next day, e.g. 20:00 to 04:00.
                    V1 = start;
                    B1 = end;
                    break;
                case ts_Schicht.Schicht2:
                    AZTNr2 = type.AZTNr;
                    V2 = start;
                    B2 = end;
                    break;
                default:
                    AZTNr3 = type.AZTNr;
                    V3 = start;
                    B3 = end;
                    break;
            }
            // The type's note is taken only when the entry has none yet.
            if (!string.IsNullOrEmpty(type.AztBemerkung) && string.IsNullOrEmpty(Bemerkung))
                Bemerkung = type.AztBemerkung;
            // NoPause applies to the whole entry, so the last type applied decides it for every
            // shift.
            NoPause = type.NoPauseDefault;
            // Recomputes the minutes with the new shift in place.
            BerechneStunden();
        }

        internal BackAndForeColor GetColors(ts_Schicht shift)
        {
            int index = (int)shift - 1;
            // The shift's background and foreground colours as a pair; ColorAt gives Color.Empty
            // for none.
            return new BackAndForeColor(ColorAt(index), ColorAt(index + 3));
        }

        /// <summary>The shift as text: its times (e.g. "08:00-16:30"), else the short name of its type.</summary>
        public string SchichtToString(ts_Schicht shift)
        {
            Zeitraum? period = GetPeriodOfShift(shift);
            // Times win over the type: a shift with both shows only its times.
            if (period != null)
                return period.Value.Start.ToString("HH:mm") + "-" + period.Value.End.ToString("HH:mm");
            ts_DataAZTypen type = GetAzTyp(shift);
            return type == null ? string.Empty : type.KurzBez;
        }

        /// <summary>The entry has the same shifts (times and types) as the other.</summary>
        public bool GleicherDienst(ts_DataDienstplanEintrag other)
        {
            // Compares times of day only, so the same shifts on different dates count as equal;
            // types are compared with Equals on the cached objects.
            return other != null && new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 }.All(s =>
                Equals(GetPeriodOfShift(s).HasValue ? GetPeriodOfShift(s).Value.Start.TimeOfDay : (TimeSpan?)null, other.GetPeriodOfShift(s).HasValue ? other.GetPeriodOfShift(s).Value.Start.TimeOfDay : (TimeSpan?)null)
                && Equals(GetPeriodOfShift(s).HasValue ? GetPeriodOfShift(s).Value.End.TimeOfDay : (TimeSpan?)null, other.GetPeriodOfShift(s).HasValue ? other.GetPeriodOfShift(s).Value.End.TimeOfDay : (TimeSpan?)null)
                && Equals(GetAzTyp(s), other.GetAzTyp(s)));
        }

        #endregion

        /// <summary>
        /// Any value other than Schicht1 or Schicht2 reads the third shift's fields.
        /// </summary>
        private void GetTimes(ts_Schicht shift, out DateTime? start, out DateTime? end)
        {
            switch (shift)
            {
                case ts_Schicht.Schicht1:
                    start = m_v1;
                    end = m_b1;
                    break;
                case ts_Schicht.Schicht2:
                    start = m_v2;
                    end = m_b2;
                    break;
                default:
                    start = m_v3;
                    end = m_b3;
                    break;
            }
        }

        /// <summary>The time of day on the entry's date.</summary>
        private DateTime? OnDate(DateTime? time)
        {
            // Keeps only the time of day; e.g. a value at 08:00 on any other day gives 08:00 on
            // Datum's date.
            return time == null ? (DateTime?)null : Datum.Date + time.Value.TimeOfDay;
        }

        /// <summary>An end at or before its start lies on the next day (a shift across midnight).</summary>
        private static DateTime? EndAfter(DateTime? start, DateTime? end)
        {
            if (start == null || end == null)
                return end;
            // Example: a start of 22:00 and an end of 06:00 give 06:00 on the start's day, which
            // is not after 22:00, so a day is added; an end equal to the start makes a 24-hour
            // shift.
            DateTime result = start.Value.Date + end.Value.TimeOfDay;
            return result <= start.Value ? result.AddDays(1) : result;
        }

        private Color ColorAt(int index)
        {
            // A stored 0 reads as Color.Empty.
            return m_colors[index] == 0 ? Color.Empty : Color.FromArgb(m_colors[index]);
        }

        private ts_DataAZTypen AzTyp(int? number)
        {
            // A type is looked up by its key in the basic cache on every call.
            return number == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataAZTypen>(ts_BasicData.AzTyp, number.Value);
        }

        private object[] GetValues()
        {
            // The positions here are read by position elsewhere: 3 to 8 are the times, 9 to 11 the
            // types, 12 to 14 the notes, 24 to 29 the colours and 31 Status1. Save binds them as
            // @p0 to @p31 in the order of its column list, so a change must be made in every place
            // together.
            return new object[] { VertragsNr, DienstplanEintragArtId, Datum, m_v1, m_b1, m_v2, m_b2, m_v3, m_b3, AZTNr1, AZTNr2, AZTNr3, Bemerkung, ShiftNote2, ShiftNote3, NoPause, AzBerechnen, Ft, WorkingMinutes, TotalWorkingMinutes, RegularWorkingTimeMinutes, WorkingMinutesShift1, WorkingMinutesShift2, CostUnitID, m_colors[0], m_colors[1], m_colors[2], m_colors[3], m_colors[4], m_colors[5], DayOffCredit, (int)Status1 };
        }

        /// <summary>A bonus is booked on the entry (ts_DataZulagenDienstplan.DienstplanEintrag), so it is stored without shifts too.</summary>
        internal bool HasBookedBonus { get; set; }

        /// <summary>Inserts a new row or updates the existing one; an entry without shifts, types, notes and bonuses is deleted instead. False with the error message when the database refuses.</summary>
        public bool Save(out string error)
        {
            error = null;
            try
            {
                // An entry with nothing in it is not stored: a stored row is deleted, a new one is
                // never inserted, and either way the result is true.
                if (!HasBookedBonus && !HasArbeitszeitTypen() && !HasArbeitszeit() && string.IsNullOrEmpty(Bemerkung) && string.IsNullOrEmpty(ShiftNote2) && string.IsNullOrEmpty(ShiftNote3))
                {
                    if (!IsNew)
                        Delete();
                    // The snapshot is reset so IsDirty turns false.
                    m_original = GetValues();
                    return true;
                }
                // Touch is called before LastModified and UserModified are read as the two last
                // values.
                Touch();
                // The values become parameters @p0 to @p33, in the order of the column list.
                object[] values = GetValues().Concat(new object[] { LastModified, UserModified.UserName }).ToArray();
                string columns = "ContractID, DienstplanEintragArtId, Datum, V1, B1, V2, B2, V3, B3, AZTNr1, AZTNr2, AZTNr3, Bemerkung, ShiftNote2, ShiftNote3, NoPause, AzBerechnen, Ft, Minutes, TotalWorkingMinutes, RegularWorkingTimeMinutes, WorkingMinutesShift1, WorkingMinutesShift2, CostUnitID, BackColor1, BackColor2, BackColor3, ForeColor1, ForeColor2, ForeColor3, DayOffCredit, Status1, LastModified, UserModified";
                // The names are needed one by one to build the SET pairs of the update and to
                // count the parameters.
                string[] names = columns.Split(new[] { ", " }, StringSplitOptions.None);
                if (IsNew)
                {
                    // After the insert, the greatest id in the table is read back and becomes
                    // DienstplanID, so IsNew turns false.
                    DienstplanID = Convert.ToInt32(Connection.ExecuteScalar("INSERT INTO DienstplanEintrag (" + columns + ") VALUES (" + string.Join(", ", names.Select((n, i) => "@p" + i)) + "); SELECT MAX(DienstplanEintragId) FROM DienstplanEintrag", values));
                }
                else
                {
                    // The id is bound as the parameter after the last column, @p34.
                    Connection.ExecuteNonQuery("UPDATE DienstplanEintrag SET " + string.Join(", ", names.Select((n, i) => n + " = @p" + i)) + " WHERE DienstplanEintragId = @p" + names.Length,
                        values.Concat(new object[] { DienstplanID }).ToArray());
                }
                // Compared against the snapshot of the previous load or save before that snapshot
                // is replaced; an entry never loaded gives false.
                OnlyShiftTimesHaveChangedOnLastSave = OnlyShiftTimesDiffer(m_original, GetValues());
                m_original = GetValues();
                return true;
            }
            catch (System.Data.Common.DbException ex)
            {
                // Only database errors are caught; the message is passed out and the snapshot is
                // kept, so the entry stays dirty.
                error = ex.Message;
                return false;
            }
        }

        /// <summary>Deletes the entry with its bonuses; false when it was not (or no longer) stored.</summary>
        public bool Delete()
        {
            // Never stored: there is nothing to delete.
            if (IsNew)
                return false;
            // The entry's bonuses are deleted first, then the row itself.
            Connection.ExecuteNonQuery("DELETE FROM ZulagenDienstplan WHERE DienstplanID = @p0", DienstplanID);
            bool deleted = Connection.ExecuteNonQuery("DELETE FROM DienstplanEintrag WHERE DienstplanEintragId = @p0", DienstplanID) > 0;
            // Reset so that a later Save inserts a new row.
            DienstplanID = 0;
            return deleted;
        }

        /// <summary>Sets the values back to those loaded or saved last.</summary>
        public void RejectChanges()
        {
            // A new entry has no snapshot and keeps its values.
            if (m_original == null)
                return;
            object[] v = m_original;
            // The times are written straight into the fields so their stored dates are kept; the
            // contract, kind, date and Status1 are not reset here.
            m_v1 = (DateTime?)v[3]; m_b1 = (DateTime?)v[4]; m_v2 = (DateTime?)v[5]; m_b2 = (DateTime?)v[6]; m_v3 = (DateTime?)v[7]; m_b3 = (DateTime?)v[8];
            AZTNr1 = (int?)v[9]; AZTNr2 = (int?)v[10]; AZTNr3 = (int?)v[11];
            Bemerkung = (string)v[12]; ShiftNote2 = (string)v[13]; ShiftNote3 = (string)v[14];
            NoPause = (bool)v[15]; AzBerechnen = (bool)v[16]; Ft = (double)v[17];
            WorkingMinutes = (int)v[18]; TotalWorkingMinutes = (int)v[19]; RegularWorkingTimeMinutes = (int)v[20];
            WorkingMinutesShift1 = (int)v[21]; WorkingMinutesShift2 = (int)v[22]; CostUnitID = (int?)v[23];
            for (int i = 0; i < 6; i++)
                m_colors[i] = (int)v[24 + i];
            DayOffCredit = (double)v[30];
        }

        /// <summary>Whether the entry's values as loaded equal the other entry's current shifts (it was not changed on its own).</summary>
        public bool CompareOriginalValueWith(ts_DataDienstplanEintrag other)
        {
            if (m_original == null)
                return false;
            // Positions 3 to 14 of the values: the six times, the three type keys and the three
            // notes.
            object[] mine = m_original.Skip(3).Take(12).ToArray();
            object[] theirs = other.GetValues().Skip(3).Take(12).ToArray();
            for (int i = 0; i < 6; i++)
            {
                // Times are cut down to their time of day, so the two entries may lie on different
                // dates.
                mine[i] = mine[i] == null ? null : (object)((DateTime)mine[i]).TimeOfDay;
                theirs[i] = theirs[i] == null ? null : (object)((DateTime)theirs[i]).TimeOfDay;
            }
            // Example: this entry loaded with 08:00-16:00, and the other now holding 08:00-16:00
            // on another day with the same types and notes, gives true.
            return mine.SequenceEqual(theirs);
        }

        /// <summary>Takes the shifts, types, notes and colours of the other entry (onto this entry's date).</summary>
        public void ApplyDataFrom(ts_DataDienstplanEintrag other)
        {
            // The types come first; the times then go through the setters, which put them on this
            // entry's date and push ends past midnight to the next day.
            AZTNr1 = other.AZTNr1;
            AZTNr2 = other.AZTNr2;
            AZTNr3 = other.AZTNr3;
            V1 = other.V1;
            B1 = other.B1;
            V2 = other.V2;
            B2 = other.B2;
            V3 = other.V3;
            B3 = other.B3;
            Bemerkung = other.Bemerkung;
            ShiftNote2 = other.ShiftNote2;
            ShiftNote3 = other.ShiftNote3;
            NoPause = other.NoPause;
            AzBerechnen = other.AzBerechnen;
            Ft = other.Ft;
            // Copies the six colour values into this entry's own array.
            Array.Copy(other.m_colors, m_colors, 6);
            // The minutes are recomputed for this entry's contract and date rather than copied;
            // the cost unit, DayOffCredit and Status1 stay this entry's own.
            BerechneStunden();
        }

        public override string ToString()
        {
            // Empty shifts are left out; e.g. a day with an 08:00-16:30 shift and a second shift
            // holding only a type gives the date, then the times and the type's short name joined
            // by " / ".
            return Datum.ToShortDateString() + " " + string.Join(" / ", new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 }.Select(SchichtToString).Where(s => s != string.Empty));
        }
    }
}
