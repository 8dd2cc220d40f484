using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersEmployee: the staff data of a person employed by the theatre: the cost center contracts of the person go to, the number of the management domain.</summary>
    public class ts_DataPersEmployee : ts_DataRecord
    {
        private static readonly string[] s_columns = { "PersNr", "DefaultCostCenterId", "ManagementDomainNo", "CapacityOffset" };
        internal static readonly string SelectSql = Select("PersEmployee", "PersEmployeeID", s_columns);

        internal ts_DataPersEmployee(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersEmployee(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersEmployee"; } }

        protected override string KeyColumn { get { return "PersEmployeeID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        internal int? DefaultCostCenterId
        {
            get { return Get<int?>("DefaultCostCenterId"); }
            set { Set("DefaultCostCenterId", value); }
        }

        public string ManagementDomainNo
        {
            get { return Get<string>("ManagementDomainNo"); }
            set { Set("ManagementDomainNo", value); }
        }

        /// <summary>The offset (percentage points) the person brings to the utilisation of a performance the person is cast in (the budget's staff capacity).</summary>
        public double CapacityOffset
        {
            get { return Get<double>("CapacityOffset"); }
            set { Set("CapacityOffset", value); }
        }

        /// <summary>The cost center new contracts of the person get.</summary>
        public ts_DataCostCenter DefaultCostCenter
        {
            get { return DefaultCostCenterId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).FirstOrDefault(c => c.CostCenterId == DefaultCostCenterId.Value); }
            set { DefaultCostCenterId = value == null ? (int?)null : value.CostCenterId; }
        }
    }
}
