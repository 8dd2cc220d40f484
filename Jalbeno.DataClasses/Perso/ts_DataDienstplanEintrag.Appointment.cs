using System;
using System.Globalization;
using System.Linq;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintrag : IAppointment
    {
        public string Key
        {
            get { return DienstplanID.ToString(CultureInfo.InvariantCulture); }
        }

        public eAppStatus AppStatus
        {
            get { return HasArbeitszeit() ? eAppStatus.Fixed : eAppStatus.Free; }
        }

        public BackAndForeColor Colors
        {
            get { return GetColors(ts_Schicht.Schicht1); }
        }

        public bool Highlight
        {
            get { return false; }
        }

        /// <summary>The shift and absence types of the entry, else its times.</summary>
        public string AppointmentSubject
        {
            get { return ToString("activitytype.shortname", (IFormatProvider)null); }
        }

        public string Description
        {
            get { return Bemerkung ?? string.Empty; }
        }

        /// <summary>"activitytype.shortname": the short names of the entry's types (its shift times when it has none); other formats give ToString().</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (format == "activitytype.shortname")
            {
                string types = string.Join(" ", new[] { Azt1, Azt2, Azt3 }.Where(t => t != null).Select(t => t.KurzBez));
                return types.Length > 0 ? types : string.Join(" ", GetWorkShifts().Where(s => s.Period != null).Select(s => s.ToString()));
            }
            return ToString();
        }
    }
}
