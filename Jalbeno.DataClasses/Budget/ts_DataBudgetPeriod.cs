using System;
using System.Data;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>One row of the table BudgetPeriod: a named period (budget year) the budgets are planned for.</summary>
    public class ts_DataBudgetPeriod : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.BudgetPeriodId, t.Name, t.StartDate, t.EndDate, t.LastModified, t.UserModified FROM BudgetPeriod t";

        internal ts_DataBudgetPeriod(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            BudgetPeriodId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Period = new Zeitraum(Field<DateTime?>(record, 2), Field<DateTime?>(record, 3));
        }

        public override int Value
        {
            get { return BudgetPeriodId; }
        }

        public int BudgetPeriodId { get; private set; }

        public string Name { get; private set; }

        public Zeitraum Period { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
