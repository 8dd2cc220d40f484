using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.CashCommand
{
    /// <summary>Selects payment orders: of a billing period that overlaps BillingPeriod, of the persons when set.</summary>
    public class CashCommandFilter
    {
        public Zeitraum? BillingPeriod { get; set; }

        public IEnumerable<ts_DataPersonal> Persons { get; set; }
    }
}
