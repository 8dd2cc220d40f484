using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects cast entries for ts_DataBesetzung_C: of the Activity (or Activities), in the CastStatus
    /// given; locked entries only WithLooked, cover entries only WithCover.
    /// </summary>
    public class CastPrintFilter
    {
        public CastPrintFilter()
        {
            WithLooked = true;
            WithCover = true;
        }

        public ts_DataAuff Activity { get; set; }

        internal IEnumerable<ts_DataAuff> Activities { get; set; }

        public ts_DataCastStatus.CastStatusTyp? CastStatus { get; set; }

        /// <summary>With locked entries.</summary>
        public bool WithLooked { get; set; }

        public bool WithCover { get; set; }
    }
}
