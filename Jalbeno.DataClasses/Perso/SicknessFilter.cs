using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Selects the roster entries (work plan) of a day of the contracts that are sick or back from a sickness of the day before; only the returns with OnlyReturns.</summary>
    public class SicknessFilter
    {
        public DateTime Date { get; set; }

        public IList<ts_DataPersContract> Contracts { get; set; }

        public bool OnlyReturns { get; set; }
    }
}
