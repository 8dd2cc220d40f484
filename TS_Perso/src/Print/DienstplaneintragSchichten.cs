/*
 * Builds the printable text and styling for one duty-plan entry, one shift cell at a time.
 * GetSchicht chooses a cell and combines several pieces: time ranges from SetTimeFormat,
 * absence-type names with an optional day-off label, notes and workgroup strings, and colours,
 * font style and alignment from the layout and department. GetDayOfLabelShift decides which of the
 * two absence slots receives that day-off label. The fields are set once by the constructor and
 * only read afterwards, so repeated GetSchicht calls for the same cell give the same result. The
 * results are carried in Shift objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Print
{
    internal class DienstplaneintragSchichten
    {
        /// <summary>
        /// Maps an exact start/end time pair to a shift name. When null, times are always printed
        /// as ranges.
        /// </summary>
        private readonly IDictionary<Zeitraum, string> m_namedShifts;
        /// <summary>
        /// May be null, in which case no day-off label is appended anywhere.
        /// </summary>
        private readonly DayOffLabeler m_dayOfLabeler;

        [NotNull]
        private readonly ts_DataDienstplanEintrag m_dutyEntry;

        [NotNull]
        private readonly ts_DataDPLayout m_layout;

        [NotNull]
        private readonly ts_DataDienstplanArten m_department;

        /// <summary>
        /// May be null, in which case the workgroup text is skipped entirely.
        /// </summary>
        private readonly IList<ts_DataBesetzungData> m_tasks;

        public DienstplaneintragSchichten([NotNull] ts_DataDienstplanEintrag dutyEntry, [NotNull] ts_DataDienstplanArten department,
                                          [NotNull] ts_DataDPLayout layout, IList<ts_DataBesetzungData> tasks, IDictionary<Zeitraum, string> namedShifts,
                                          DayOffLabeler dayOfLabeler)
        {
            m_dutyEntry = dutyEntry;
            m_department = department;
            m_layout = layout;
            m_tasks = tasks;
            m_namedShifts = namedShifts;
            m_dayOfLabeler = dayOfLabeler;
        }

        /// <summary>
        /// Von welcher von 3 möglichen Zellen wir Infos schreiben
        /// </summary>
        /// <param name="zelle">1-2-3 Je nach Layout für die Schicht</param>
        [NotNull]
        public Shift GetSchicht(int zelle)
        {
            // The cell number is checked against columns or rows depending on layout orientation,
            // and only the upper bound is tested. Any value other than 1 or 2 that passes is
            // rendered by the default branch as the third shift.
            if (!m_layout.ShiftsInRows && zelle > m_layout.ShiftCols)
                throw new ArgumentOutOfRangeException(string.Format("Spalte: {0} Das layout hat nur {1} Spalten", zelle, m_layout.ShiftCols));
            if (m_layout.ShiftsInRows && zelle > m_layout.ShiftRows)
                throw new ArgumentOutOfRangeException(string.Format("Zeile: {0} Das layout hat nur {1} Zeilen", zelle, m_layout.ShiftRows));

            var shift = new Shift();
            // Computed once before the switch because all branches use it to decide whether this
            // cell's absence type gets the day-off label.
            ts_Schicht? dayOfLabelShift = GetDayOfLabelShift(m_dutyEntry);
            switch (zelle)
            {
                case 1:
                    shift.BackColor = WorkShift.GetPrintColor(m_dutyEntry, m_layout, ts_Schicht.Schicht1).BackColor;
                    shift.ForeColor = WorkShift.GetPrintColor(m_dutyEntry, m_layout, ts_Schicht.Schicht1).ForeColor;
                    shift.FontStyle = WorkShift.GetFontStyle(m_dutyEntry, ts_Schicht.Schicht1);
                    // Starts with the first slot's time range, which is an empty string when V1 is
                    // null.
                    shift.Text = SetTimeFormat(m_dutyEntry.V1, m_dutyEntry.B1);

                    shift.Note = m_dutyEntry.Bemerkung;

                    // A single-cell layout merges all three time slots and their notes into this
                    // one cell, each appended through Add with the layout separator.
                    if (m_layout.ShiftCells == 1)
                    {
                        shift.Text = shift.Text.Add(SetTimeFormat(m_dutyEntry.V2, m_dutyEntry.B2), m_layout.SeparatorSplit);
                        shift.Text = shift.Text.Add(SetTimeFormat(m_dutyEntry.V3, m_dutyEntry.B3), m_layout.SeparatorSplit);

                        shift.Note = shift.Note.Add(m_dutyEntry.ShiftNote2, m_layout.SeparatorSplit);
                        shift.Note = shift.Note.Add(m_dutyEntry.ShiftNote3, m_layout.SeparatorSplit);
                    }

                    if (m_dutyEntry.Azt1 != null)
                    {
                        string az = m_dutyEntry.Azt1.PrintNameOrName;
                        // The label needs all three of these conditions, and it also needs the
                        // chosen slot to be null or this slot. For example, if Azt1 and Azt2 are
                        // both set and Azt2's account is free, Azt1 gets no label and the label
                        // appears only after Azt2.
                        if (m_layout.PrintNumberOfFreeDay && m_dutyEntry.IsFree && m_dayOfLabeler != null)
                        {
                            if (dayOfLabelShift == null || dayOfLabelShift.Value == ts_Schicht.Schicht1)
                                az += " " + m_dayOfLabeler.GetLabel(m_dutyEntry);
                        }
                        shift.Text = shift.Text.Add(az, m_layout.SeparatorSplit);
                    }

                    // Bemerkung 
                    if ((m_layout.Zeilen == 1) && (!string.IsNullOrEmpty(m_dutyEntry.Bemerkung)))
                        shift.Text = shift.Text.Add(m_dutyEntry.Bemerkung, m_layout.SeparatorSplit);

                    // Only workgroups whose WorkgroupsToPrint flag is true are passed on. Any
                    // PrintWorkingGroupTask value other than the four listed adds nothing.
                    if (m_layout.PrintWorkgroups && m_tasks != null)
                    {
                        switch (m_layout.PrintWorkingGroupTask)
                        {
                            case PrintWorkingGroupTask.Workgroup:
                                shift.Text = shift.Text.Add(DienstplanManager.GetWorkgroupString(m_tasks, m_dutyEntry, m_layout.WorkgroupsToPrint.Where(wgp => wgp.Value).Select(a => a.Key)),
                                                            m_layout.SeparatorSplit);
                                break;
                            case PrintWorkingGroupTask.Task:
                                shift.Text = shift.Text.Add(DienstplanManager.GetWorkgroupStringTaskName(m_tasks, m_dutyEntry, m_layout.WorkgroupsToPrint.Where(wgp => wgp.Value).Select(a => a.Key)), m_layout.SeparatorSplit);
                                break;
                            case PrintWorkingGroupTask.Stage:
                                shift.Text = shift.Text.Add(DienstplanManager.GetWorkgroupStringTaskStage(m_tasks, m_dutyEntry, m_layout.WorkgroupsToPrint.Where(wgp => wgp.Value).Select(a => a.Key)), m_layout.SeparatorSplit);
                                break;
                            case PrintWorkingGroupTask.TimeStage:
                                shift.Text = shift.Text.Add(DienstplanManager.GetWorkgroupStringTaskTimeStage(m_tasks, m_dutyEntry, m_layout.WorkgroupsToPrint.Where(wgp => wgp.Value).Select(a => a.Key), m_layout.TimeFormat), m_layout.SeparatorSplit);
                                break;
                        }
                    }

                    // In a single-cell layout the second absence type is printed here, with the
                    // same labelling rule applied to slot 2.
                    if ((m_layout.ShiftCells == 1) && m_dutyEntry.Azt2 != null)
                    {
                        string az = m_dutyEntry.Azt2.PrintNameOrName;
                        if (m_layout.PrintNumberOfFreeDay && m_dutyEntry.IsFree && m_dayOfLabeler != null)
                        {
                            if (dayOfLabelShift == null || dayOfLabelShift.Value == ts_Schicht.Schicht2)
                                az += " " + m_dayOfLabeler.GetLabel(m_dutyEntry);
                        }
                        shift.Text = shift.Text.Add(az, m_layout.SeparatorSplit);
                    }

                    // Time-based alignment applies only when a single cell shows just the first
                    // slot and the option is enabled. The break skips the layout's default
                    // alignment on the next line.
                    if (m_layout.ShiftCells == 1 && m_dutyEntry.V2 == null && m_dutyEntry.V3 == null && m_layout.ZeitenNachAzAusrichten)
                    {
                        shift.Alignment = GetAlignmentFromTime(m_dutyEntry.V1);
                        break;
                    }
                    
                    shift.Alignment = m_layout.ShiftAligement;

                    break;

                case 2:
                    shift.BackColor = WorkShift.GetPrintColor(m_dutyEntry, m_layout, ts_Schicht.Schicht2).BackColor;
                    shift.ForeColor = WorkShift.GetPrintColor(m_dutyEntry, m_layout, ts_Schicht.Schicht2).ForeColor;
                    shift.FontStyle = WorkShift.GetFontStyle(m_dutyEntry, ts_Schicht.Schicht2);
                    shift.Alignment = m_layout.ShiftAligement;
                    shift.Text = shift.Text = SetTimeFormat(m_dutyEntry.V2, m_dutyEntry.B2);
                    shift.Note = m_dutyEntry.ShiftNote2;

                    // In a two-cell layout the third slot and its note are merged into this second
                    // cell.
                    if (m_layout.ShiftCells == 2)
                    {
                        shift.Text = shift.Text.Add(SetTimeFormat(m_dutyEntry.V3, m_dutyEntry.B3), m_layout.SeparatorSplit);
                        shift.Note = shift.Note.Add(m_dutyEntry.ShiftNote3, m_layout.SeparatorSplit);
                    }

                    if (m_dutyEntry.Azt2 != null)
                    {
                        string az = m_dutyEntry.Azt2.PrintNameOrName;
                        if (m_layout.PrintNumberOfFreeDay && m_dutyEntry.IsFree && m_dayOfLabeler != null)
                        {
                            if (dayOfLabelShift == null || dayOfLabelShift.Value == ts_Schicht.Schicht2)
                                az += " " + m_dayOfLabeler.GetLabel(m_dutyEntry);
                        }
                        shift.Text = shift.Text.Add(az, m_layout.SeparatorSplit);
                    }

                    // In a one-line layout with separate shift notes, the notes of slots 2 and 3
                    // are written inline into the text, because there is no extra row for them.
                    if (m_layout.Zeilen == 1 && m_department.SeperateShiftNotes)
                    {
                        if (!string.IsNullOrEmpty(m_dutyEntry.ShiftNote2))
                            shift.Text = shift.Text.Add(m_dutyEntry.ShiftNote2, m_layout.SeparatorSplit);

                        if (!string.IsNullOrEmpty(m_dutyEntry.ShiftNote3))
                            shift.Text = shift.Text.Add(m_dutyEntry.ShiftNote3, m_layout.SeparatorSplit);
                    }

                    break;

                default:
                    shift.BackColor = WorkShift.GetPrintColor(m_dutyEntry, m_layout, ts_Schicht.Schicht3).BackColor;
                    shift.ForeColor = WorkShift.GetPrintColor(m_dutyEntry, m_layout, ts_Schicht.Schicht3).ForeColor;
                    shift.FontStyle = WorkShift.GetFontStyle(m_dutyEntry, ts_Schicht.Schicht3);
                    shift.Alignment = m_layout.ShiftAligement;
                    shift.Text = SetTimeFormat(m_dutyEntry.V3, m_dutyEntry.B3);

                    // A one-line layout with separate notes inlines the third slot's note into the
                    // text; Note still carries it as well.
                    if (m_layout.Zeilen == 1 && m_department.SeperateShiftNotes && !string.IsNullOrEmpty(m_dutyEntry.ShiftNote3))
                        shift.Text = shift.Text.Add(m_dutyEntry.ShiftNote3, m_layout.SeparatorSplit);

                    shift.Note = m_dutyEntry.ShiftNote3;
                    break;
            }
            return shift;
        }

        /// <summary>
        /// Returns which absence slot counts as the free day. A directly free time account wins
        /// first, with Azt2 checked before Azt1. If neither account is free, the formulas that the
        /// global free-day account's FreeSettings count as free are tried, again Azt2 first. Null
        /// means no slot qualifies, and callers then label every absence slot that is present.
        /// </summary>
        [CanBeNull]
        public static ts_Schicht? GetDayOfLabelShift([CanBeNull] IDataDienstplanEintrag dutyEntry)
        {
            if (dutyEntry == null) return null;
            // Without any absence type there is nothing to label, so the global free-day lookup is
            // skipped.
            if (dutyEntry.Azt1 == null && dutyEntry.Azt2 == null) return null;

            if (dutyEntry.Azt2 != null && dutyEntry.Azt2.TimeAccount.IsFree)
                return ts_Schicht.Schicht2;

            if (dutyEntry.Azt1 != null && dutyEntry.Azt1.TimeAccount.IsFree)
                return ts_Schicht.Schicht1;

            // The fallback rule depends on the free-day account and its settings. If either is
            // missing, or the settings are not FreeSettings, no slot is chosen.
            ts_DataZeitkonten freeDay = ts_DataZeitkonten_C.GetFreeDay();
            if (freeDay == null) return null;

            var freeSettings = freeDay.Settings as FreeSettings;
            if (freeSettings == null) return null;

            if (dutyEntry.Azt2 != null && freeSettings.FormulasCountAsFree.Any(f => dutyEntry.Azt2.TimeAccount.Formula == f))
                return ts_Schicht.Schicht2;

            if (dutyEntry.Azt1 != null && freeSettings.FormulasCountAsFree.Any(f => dutyEntry.Azt1.TimeAccount.Formula == f))
                return ts_Schicht.Schicht1;

            return null;
        }

        /// <summary>
        /// Places the shift within the cell by its start time. For example, with a midday start of
        /// 12:00 and an evening start of 18:00, a 07:00 start aligns left and a 20:00 start aligns
        /// right. Starts of 12:00 through 18:00 inclusive are centred, because both comparisons are
        /// strict. The comparison uses the full DateTime values, date part included.
        /// </summary>
        private HAlign GetAlignmentFromTime(DateTime? time)
        {
            if (time == null)
                return m_layout.ShiftAligement;
            if (time < m_department.StartMiddayShift)
                return HAlign.Left;

            return time > m_department.StartEveningShift ? HAlign.Right : HAlign.Center;
        }

        /// <summary>
        /// Formatiert die Zeit wenn notwendig
        /// </summary>
        [CanBeNull]
        private string SetTimeFormat(DateTime? von, DateTime? bis)
        {
            // No start time means nothing is printed for this slot, not even a separator.
            if (von == null) return string.Empty;

            string name;
            // A named shift replaces the time range only when start and end times match a key
            // exactly. A slot with a start but no end is never matched to a named shift.
            if (m_namedShifts != null && bis != null && m_namedShifts.TryGetValue(new Zeitraum(von.Value.Time(), bis.Value.Time()), out name))
                return name;

            // Otherwise the slot is printed as "start-end", with both parts in the layout's time
            // format.
            return ts_DateTime.TimeFormat(von, m_layout.TimeFormat) + "-" + ts_DateTime.TimeFormat(bis, m_layout.TimeFormat);
        }
    }

    /// <summary>
    /// Result of GetSchicht for one cell. Only FontStyle gets an explicit default; Text and Note
    /// stay null and the colours stay empty until GetSchicht assigns them.
    /// </summary>
    internal class Shift
    {
        public Shift()
        {
            FontStyle = FontStyle.Regular;
        }

        [CanBeNull]
        public string Text { get; set; }
        public HAlign Alignment { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public string Note { get; set; }
        public FontStyle FontStyle { get; set; }
    }
}
