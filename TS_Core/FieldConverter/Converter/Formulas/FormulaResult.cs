using System.Collections.Generic;

namespace Jalbeno.Core.FieldConverter.Converter.Formulas
{
    /// <summary>The result of a formula for a contract: the value of the whole period, of the numbered periods (from 1), and the value carried forward.</summary>
    public class FormulaResult
    {
        public double Value { get; set; }

        public IDictionary<int, double> PeriodValues { get; set; }

        public double Forward { get; set; }
    }
}
