using System.Collections.Generic;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// Selects contracts for ts_DataPersContract_C: running on some day of the Period, of persons only
    /// (not companies) when CompanyOrPerson says so, of active persons only unless ActiveInactiveFilter is
    /// Both; the other criteria apply when set.
    /// </summary>
    public partial class ContractFilter
    {
        public Zeitraum? Period { get; set; }

        public PersonFilter.CompanyPerson CompanyOrPerson { get; set; }

        public FilterActiveInactivePersons ActiveInactiveFilter { get; set; }

        /// <summary>Only contracts that count (or do not count) for the budget.</summary>
        public bool? IsBudgetRelevant { get; set; }

        /// <summary>Only contracts with a role of one of the productions (directly or through the role's production).</summary>
        public IEnumerable<ts_DataStueck> Productions { get; set; }

        /// <summary>Only contracts of one of the cost centers or of none.</summary>
        public IEnumerable<ts_DataCostCenter> CostCenterOrCostCenterNull { get; set; }

        /// <summary>Only contracts in one of the statuses.</summary>
        public IEnumerable<ts_DataPersContractStatus> ContractStatus { get; set; }
    }
}
