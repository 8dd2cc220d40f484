using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Formulas.Formulas
{
    /// <summary>The duty roster entries of a period per contract, which shift entry formulas calculate on.</summary>
    public class ShiftEntryFormulaCalculationModel
    {
        public ShiftEntryFormulaCalculationModel(Zeitraum period, ts_DataDienstplanEintragArt entryType, IDictionary<ts_DataPersContract, ts_DataDienstplanEintrag[]> rows, object closePeriods)
        {
            Period = period;
            EntryType = entryType;
            Rows = rows;
            ClosePeriods = closePeriods;
        }

        public Zeitraum Period { get; private set; }

        public ts_DataDienstplanEintragArt EntryType { get; private set; }

        /// <summary>The entries per contract, one slot a day of the period (null where there is none).</summary>
        public IDictionary<ts_DataPersContract, ts_DataDienstplanEintrag[]> Rows { get; private set; }

        /// <summary>The closing periods of the loaded sums.</summary>
        public object ClosePeriods { get; private set; }
    }
}
