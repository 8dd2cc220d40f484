using System.Collections.Generic;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.CashCommand;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Dispo.Payment
{
    /// <summary>What the payment orders of the staff planning's bonuses are made for: the month, departments, accounts and the salary levels paid.</summary>
    public class CreatePersoCashCommandParameter
    {
        public YearMonth AccountingMonth { get; set; }

        public IList<ts_DataDienstplanArten> Departments { get; set; }

        public ts_DataAllocationGroup AllocationGroup { get; set; }

        public ts_DataBudgetItem BudgetItem { get; set; }

        public ts_DataWageType WageType { get; set; }

        /// <summary>The cost unit of bookings that have none of their own.</summary>
        public ts_DataCostUnit CostUnit { get; set; }

        /// <summary>The salary levels whose bookings are paid.</summary>
        public ICollection<ts_DataSalaryLevel> SalaryLevels { get; set; }
    }
}
