using System;
using System.Drawing;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>A shift of a person: the working time of a duty roster entry, shown in a calendar.</summary>
    public class WorkShift : IAppointment
    {
        public WorkShift(ts_DataDienstplanEintrag dailyEntry, DateTime start, DateTime end, string subject)
        {
            DailyEntry = dailyEntry;
            Start = start;
            End = end;
            AppointmentSubject = subject;
        }

        /// <summary>The duty roster entry of the shift.</summary>
        public ts_DataDienstplanEintrag DailyEntry { get; private set; }

        public string Key
        {
            get { return "Shift" + (DailyEntry == null ? 0 : DailyEntry.Value) + "_" + Start.Ticks; }
        }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public eAppStatus AppStatus
        {
            get { return eAppStatus.Fixed; }
        }

        public BackAndForeColor Colors
        {
            get { return new BackAndForeColor(Color.LightSteelBlue, Color.Black); }
        }

        public bool Highlight
        {
            get { return false; }
        }

        public string AppointmentSubject { get; private set; }

        /// <summary>The subject; "N" (or any format) with the times.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return string.IsNullOrEmpty(format) ? AppointmentSubject : AppointmentSubject + " " + Start.ToShortTimeString() + "-" + End.ToShortTimeString();
        }

        public override string ToString()
        {
            return AppointmentSubject;
        }
    }
}
