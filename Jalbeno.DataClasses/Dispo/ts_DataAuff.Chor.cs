using System;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuff
    {
        /// <summary>The colours of the production (its genre's); empty without one.</summary>
        public BackAndForeColor Colors
        {
            get { return Stueck == null || Stueck.Genre == null ? new BackAndForeColor() : Stueck.Genre.Colors; }
        }

        /// <summary>The type of the activity.</summary>
        public ts_DataAuffTyp ActivityType
        {
            get { return AuffTyp; }
        }

        /// <summary>The number of the activity among the production's activities of its type (cancelled ones left out), counted by date and time.</summary>
        public string ProbenNr()
        {
            if (Stueck == null || AuffTyp == null)
                return string.Empty;
            object count = Connection.ExecuteScalar("SELECT COUNT(*) FROM Auff t WHERE t.Snr = @p0 AND t.AuffTNr = @p1 AND t.Status <> @p2 AND (t.Datum < @p3 OR (t.Datum = @p3 AND t.AuffNr <= @p4))",
                Stueck.SNr, AuffTyp.AuffTNr, (int)ts_AuffStatus.Abgesagt, Datum, AuffNr);
            return Convert.ToString(count);
        }
    }
}
