/*
 * Formats one shift record of the Telvalix export as a fixed-width text line; the properties hold
 * the raw values and ToString lays them out in a fixed column order.
 */
using System.Text;

namespace Jalbeno.Perso.Export.Telvalix
{
    public struct DienstDatensatz
    {
        private const string s_personnelNumberFormat = "{0:00000000}";
        private const string s_utcDateFormat = "{0:yyyyMMdd}";
        private const string s_workTimeFormat = "{0,-8}";
        private const string s_utcTimeFormat = "{0:HH:mm}";
        private const string s_emptyWorkTimeField = "00:00";
        private const string s_pauseTimeFormat = "{0,-8}";
        private const string s_shiftFormat = "{0,-8}";

        public int Personalnummer { get; set; }
        public System.DateTime Datum { get; set; }
        public int Arbeitszeit { get; set; }
        public System.Nullable<System.DateTime> BeginnArbeit { get; set; }
        public System.Nullable<System.DateTime> EndeArbeit { get; set; }
        public System.Nullable<System.DateTime> BeginnPause { get; set; }
        public System.Nullable<System.DateTime> EndePause { get; set; }
        public int? Pausenzeit { get; set; }
        public string Schichtkennzeichen { get; set; }

        #region Interne Schnittstelle

        public override string ToString()
        {
            // Capacity 60 matches a full line: 8 for the personnel number, 8 for the date, 8 for
            // the work time, 5 each for begin and end, 18 for the pause block and 8 for the shift
            // code.
            var data = new StringBuilder(60);

            // Zero-padded to eight digits, so 4711 becomes 00004711.
            data.AppendFormat(s_personnelNumberFormat, Personalnummer);
            data.AppendFormat(s_utcDateFormat, Datum);
            // Left-aligned and padded to at least eight characters, so 480 becomes "480     ";
            // longer values are not cut.
            data.AppendFormat(s_workTimeFormat, Arbeitszeit);

            // A missing time still fills its column with 00:00, so later fields stay at their
            // offsets.
            if (BeginnArbeit != null)
                data.AppendFormat(s_utcTimeFormat, BeginnArbeit);
            else
                data.Append(s_emptyWorkTimeField);

            if (EndeArbeit != null)
                data.AppendFormat(s_utcTimeFormat, EndeArbeit);
            else
                data.Append(s_emptyWorkTimeField);

            // The pause block is written only when begin, end and duration are all set; otherwise
            // 18 spaces keep its width (5 + 5 + 8).
            if (BeginnPause != null && EndePause != null && Pausenzeit != null)
            {
                data.AppendFormat(s_utcTimeFormat, BeginnPause);
                data.AppendFormat(s_utcTimeFormat, EndePause);
                data.AppendFormat(s_pauseTimeFormat, Pausenzeit);
            }
            else
                data.Append(new string(' ', 18));

            // Schichtkennzeichen must not be null because Trim is called on it; the trimmed code
            // is padded to eight characters.
            data.AppendFormat(s_shiftFormat, Schichtkennzeichen.Trim());

            return data.ToString();
        }

        #endregion
    }
}
