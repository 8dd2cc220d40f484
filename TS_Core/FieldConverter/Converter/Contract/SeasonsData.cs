using System.Collections.Generic;
using Jalbeno.Core.FieldConverter.Converter.Formulas;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.FieldConverter.Converter.Contract
{
    /// <summary>The results of the formulas of a contract in one season, by the formula's name.</summary>
    public class SeasonsData
    {
        public ts_DataSpielzeit Season { get; set; }

        public ts_DataPersContract Contract { get; set; }

        public IDictionary<string, FormulaResult> FormulaResults { get; set; }
    }
}
