using System.Collections.Generic;
using Jalbeno.Core.DataModel;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The monthly time sheets of contracts for a report period: the bonuses and fees they give.</summary>
    public interface IRapportManager
    {
        IList<ts_DataPersContract> Contracts { get; set; }

        ReportPeriod ReportPeriod { get; set; }

        IList<IRoleBonusFee> GetBonus();
    }
}
