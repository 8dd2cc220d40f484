using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Selects month values of time accounts: of the contracts and accounts, in the month ranges with their kinds (a condition left null is not applied).</summary>
    public class TimeAccountFilter
    {
        public IEnumerable<ts_DataPersContract> Contracts { get; set; }

        public IEnumerable<ts_DataZeitkonten> TimeAccounts { get; set; }

        public IEnumerable<PeriodTypens> PeriodMonth { get; set; }
    }
}
