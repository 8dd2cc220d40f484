using System;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanArten
    {
        /// <summary>
        /// The rows a duty roster cell shows (the department's Cell); the daily views read the same bits
        /// as their shift, time and note columns, captioned by the Descriptions.
        /// </summary>
        [Flags]
        public enum ts_CellPerShift : byte
        {
            None = 0,
            [System.ComponentModel.Description("Shift 1")]
            SchichteinsMaxAZZeit = 1,
            [System.ComponentModel.Description("Shift 2")]
            SchichtzweiMaxAZZeit = 2,
            [System.ComponentModel.Description("Shift 3")]
            SchichtdreiMaxAZZeit = 4,
            [System.ComponentModel.Description("Time")]
            AZZeit = 8,
            [System.ComponentModel.Description("Note")]
            Bemerkung = 16,
            Tagesqualifikation = 32,
            Einsatzbereiche = 64,
            /// <summary>The daily views show the shifts of the day.</summary>
            ShiftDays = 128,
            Morgens = SchichteinsMaxAZZeit,
            Nachmittags = SchichtzweiMaxAZZeit,
            Nachtarbeit = SchichtdreiMaxAZZeit,
            Arbeitszeit = AZZeit,
            ShiftPresenceTimeRegistration = SchichteinsMaxAZZeit,
            ShiftRealisedTime = SchichtzweiMaxAZZeit,
            ShiftTime = SchichtdreiMaxAZZeit,
            RealisedTime = AZZeit,
            Message = Bemerkung,
            t_Shift2 = SchichtzweiMaxAZZeit,
            t_Shift3 = SchichtdreiMaxAZZeit,
            t_Memo = Bemerkung,
            ts_Remark = Bemerkung,
            ts_PeriodAnte = SchichteinsMaxAZZeit,
            ts_PeriodAnteMeridiem = SchichteinsMaxAZZeit,
            ts_PeriodPostMeridiem = SchichtzweiMaxAZZeit,
            ts_PeriodSum = AZZeit
        }
    }
}
