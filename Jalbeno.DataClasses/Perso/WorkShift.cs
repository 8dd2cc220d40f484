using System;
using System.Collections.Generic;
using System.Drawing;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One of the three shifts of a duty roster entry: its times or its absence type; shown in calendars as an appointment.</summary>
    public class WorkShift : IAppointment
    {
        public WorkShift(ts_DataDienstplanEintrag dailyEntry, ts_Schicht shift)
            : this(dailyEntry, shift, dailyEntry.GetPeriodOfShift(shift), dailyEntry.GetAzTyp(shift))
        {
        }

        /// <summary>A shift of any entry (e.g. one made of casts): its times and type as given.</summary>
        public WorkShift(IDataDienstplanEintrag entry, ts_Schicht shift, Zeitraum? period, ts_DataAZTypen type)
        {
            Entry = entry;
            DailyEntry = entry as ts_DataDienstplanEintrag;
            Shift = shift;
            Period = period;
            AbsentShift = type;
        }

        public IDataDienstplanEintrag Entry { get; private set; }

        /// <summary>The duty roster entry of the shift; null for shifts of other entries.</summary>
        public ts_DataDienstplanEintrag DailyEntry { get; private set; }

        public ts_Schicht Shift { get; private set; }

        /// <summary>The times of the shift; null when it has none.</summary>
        public Zeitraum? Period { get; private set; }

        /// <summary>The shift or absence type of the shift.</summary>
        public ts_DataAZTypen AbsentShift { get; private set; }

        /// <summary>The start of the shift's times; setting it moves the start (in the entry too).</summary>
        public DateTime? Start
        {
            get { return Period == null ? (DateTime?)null : Period.Value.Start; }
            set { SetTimes(value, End ?? value); }
        }

        /// <summary>The end of the shift's times; setting it moves the end (in the entry too).</summary>
        public DateTime? End
        {
            get { return Period == null ? (DateTime?)null : Period.Value.End; }
            set { SetTimes(Start ?? value, value); }
        }

        private void SetTimes(DateTime? start, DateTime? end)
        {
            Period = start == null || end == null ? (Zeitraum?)null : new Zeitraum(start.Value, end.Value < start.Value ? start.Value : end.Value);
            if (DailyEntry != null)
                DailyEntry.SetPeriodOfShift(Shift, Period);
        }

        /// <summary>The colours of the shift on screen; setting them sets the entry's colours of the shift.</summary>
        public BackAndForeColor Colors
        {
            get { return GetDisplayColor(Entry, Shift); }
            set
            {
                if (DailyEntry == null)
                    return;
                switch (Shift)
                {
                    case ts_Schicht.Schicht1:
                        DailyEntry.BackColor1 = value.BackColor;
                        DailyEntry.ForeColor1 = value.ForeColor;
                        break;
                    case ts_Schicht.Schicht2:
                        DailyEntry.BackColor2 = value.BackColor;
                        DailyEntry.ForeColor2 = value.ForeColor;
                        break;
                    default:
                        DailyEntry.BackColor3 = value.BackColor;
                        DailyEntry.ForeColor3 = value.ForeColor;
                        break;
                }
            }
        }

        /// <summary>The font style and display colours of a shift of an entry.</summary>
        public static FontStyleAndColor GetFontStyleAndDisplayColor(ts_DataDienstplanEintrag entry, ts_Schicht shift)
        {
            return new FontStyleAndColor(GetFontStyle(entry, shift), GetDisplayColor(entry, shift));
        }

        /// <summary>Removes the times, type and colours of the shift.</summary>
        public void ClearShift()
        {
            if (DailyEntry != null)
                DailyEntry.DeleteShift(Shift);
            Period = null;
            AbsentShift = null;
        }

        /// <summary>The colours of the shift on screen: those of the entry, else those of its type.</summary>
        public static BackAndForeColor GetDisplayColor(ts_DataDienstplanEintrag entry, ts_Schicht shift)
        {
            BackAndForeColor colors = entry.GetColors(shift);
            ts_DataAZTypen type = entry.GetAzTyp(shift);
            if (colors.BackColor.IsEmpty && type != null)
                colors.BackColor = type.BackColorDisplay;
            if (colors.ForeColor.IsEmpty && type != null)
                colors.ForeColor = type.ForeColorDisplay;
            return colors;
        }

        /// <summary>The colours of the shift in a printout: the display colours when the layout prints colours, else none.</summary>
        public static BackAndForeColor GetPrintColor(ts_DataDienstplanEintrag entry, ts_DataDPLayout layout, ts_Schicht shift)
        {
            return !layout.PrintWithoutColors ? GetDisplayColor(entry, shift) : new BackAndForeColor(Color.Empty, Color.Empty);
        }

        /// <summary>The display colours of a shift of any entry (empty for entries that keep none).</summary>
        public static BackAndForeColor GetDisplayColor(IDataDienstplanEintrag entry, ts_Schicht shift)
        {
            var dailyEntry = entry as ts_DataDienstplanEintrag;
            return dailyEntry == null ? new BackAndForeColor() : GetDisplayColor(dailyEntry, shift);
        }

        /// <summary>Absences are printed in italics.</summary>
        public static FontStyle GetFontStyle(IDataDienstplanEintrag entry, ts_Schicht shift)
        {
            ts_DataAZTypen type = entry.GetAzTyp(shift);
            return type != null && type.IsAbsend ? FontStyle.Italic : FontStyle.Regular;
        }

        public static FontStyle GetFontStyle(ts_DataDienstplanEintrag entry, ts_Schicht shift)
        {
            ts_DataAZTypen type = entry.GetAzTyp(shift);
            return type != null && type.IsAbsend ? FontStyle.Italic : FontStyle.Regular;
        }

        /// <summary>The text of the shift: its times, else the short name of its absence.</summary>
        public string DisplayString
        {
            get { return ToString(); }
        }

        /// <summary>The start of the shift (the day of the entry when it has no times).</summary>
        public DateTime StartValue
        {
            get { return Start ?? Entry.Datum; }
            set { Start = value; }
        }

        /// <summary>The end of the shift (the day of the entry when it has no times).</summary>
        public DateTime EndValue
        {
            get { return End ?? Entry.Datum; }
            set { End = value; }
        }

        /// <summary>Whether the shift is working time (times, no absence).</summary>
        public bool IsWorkingHour
        {
            get { return Period != null && AbsentShift == null; }
        }

        /// <summary>Absences are shown in italics.</summary>
        public FontStyle FontStyle
        {
            get { return AbsentShift != null && AbsentShift.IsAbsend ? FontStyle.Italic : FontStyle.Regular; }
        }

        public string Key
        {
            get { return Entry.Datum.ToString("yyyyMMdd") + "-" + Entry.VertragsNr + "-" + Shift; }
        }

        DateTime IAppointment.Start
        {
            get { return StartValue; }
        }

        DateTime IAppointment.End
        {
            get { return End ?? Entry.Datum; }
        }

        public eAppStatus AppStatus
        {
            get { return eAppStatus.Fixed; }
        }

        public bool Highlight
        {
            get { return false; }
        }

        /// <summary>The kind of the entry (e.g. the duty roster).</summary>
        public string AppointmentSubject
        {
            get { return DailyEntry == null || DailyEntry.DienstplaneintragArt == null ? string.Empty : DailyEntry.DienstplaneintragArt.ToString(); }
        }

        public string Description
        {
            get { return DailyEntry == null ? string.Empty : DailyEntry.Description; }
        }

        /// <summary>The subject; "N" (or any format) with the times of the shift.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return string.IsNullOrEmpty(format) ? AppointmentSubject : (AppointmentSubject + " " + ToString()).Trim();
        }

        public override string ToString()
        {
            if (Period != null)
                return Period.Value.Start.ToString("HH:mm") + "-" + Period.Value.End.ToString("HH:mm");
            return AbsentShift == null ? string.Empty : AbsentShift.KurzBez;
        }
    }
}
