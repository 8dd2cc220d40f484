using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>The casts of a period per contract, which cast counting formulas calculate on.</summary>
    public class CastCountingFormulaModel
    {
        public Zeitraum Period { get; set; }

        public IDictionary<ts_DataPersContract, List<ts_DataBesetzungData>> ContractsWithCasts { get; set; }

        public ts_DataDienstplanArten Department { get; set; }

        /// <summary>The period is counted as a whole, whatever the parameter's period type.</summary>
        public bool DisablePeriodCalculations { get; set; }

        /// <summary>The value each contract carries forward, set by the formulas that carry one; null when none does.</summary>
        public IDictionary<ts_DataPersContract, object> Forward { get; set; }
    }
}
