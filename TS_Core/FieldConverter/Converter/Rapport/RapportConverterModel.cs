using System;
using System.Collections.Generic;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.FieldConverter.Converter.Rapport
{
    /// <summary>What the texts of a time sheet are filled from: the contract and, when asked for, its minutes per cost unit.</summary>
    public class RapportConverterModel
    {
        public ts_DataPersContract Contract { get; set; }

        public Func<IDictionary<ts_DataCostUnit, int>> CostUnitSumsFunc { get; set; }
    }
}
