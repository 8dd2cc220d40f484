using System;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// One row of the table DienstplanArten: a department of the duty roster, with its default cost center,
    /// the day up to which its months are closed and the month up to which its time accounts are closed.
    /// </summary>
    public partial class ts_DataDienstplanArten : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.DienstplanArtenId, t.Name, t.DefaultCostCenterId, t.MonthClosedUntil, t.MAJahrMonat, t.LastModified, t.UserModified FROM DienstplanArten t";

        private readonly int? m_defaultCostCenterId;

        internal ts_DataDienstplanArten(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            DienstplanArtenID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            m_defaultCostCenterId = Field<int?>(record, 2);
            MonthClosedUntil = Field<DateTime?>(record, 3) ?? DateTime.MinValue;
            int yearMonth = Field<int>(record, 4);
            MAYearMonth = yearMonth <= 0 ? new YearMonth(DateTime.MinValue) : new YearMonth(yearMonth / 100, yearMonth % 100);
        }

        public override int Value
        {
            get { return DienstplanArtenID; }
        }

        public int DienstplanArtenID { get; private set; }

        public string Name { get; private set; }

        /// <summary>The cost center of the department's contracts that name none.</summary>
        public ts_DataCostCenter DefaultCostCenter
        {
            get { return m_defaultCostCenterId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == m_defaultCostCenterId); }
        }

        /// <summary>The last day of the closed months (the earliest date when none is closed).</summary>
        public DateTime MonthClosedUntil { get; private set; }

        /// <summary>The last month whose time accounts are closed.</summary>
        public YearMonth MAYearMonth { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
