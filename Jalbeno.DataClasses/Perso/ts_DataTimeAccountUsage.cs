using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table TimeAccountUsage: how much of a time account of a contract is paid out each month (the part above PayOutFrom, by PayOutPercent, at most PayOutMax).</summary>
    public partial class ts_DataTimeAccountUsage : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TimeAccountUsageID, t.PersContractPersoID, t.TimeAccountId, t.PayOutBeforeFactor, t.PayOutFrom, t.PayOutPercent, t.PayOutMax, t.LastModified, t.UserModified FROM TimeAccountUsage t";

        internal ts_DataTimeAccountUsage(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataTimeAccountUsage(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            TimeAccountUsageID = Field<int>(record, 0);
            PersContractPersoID = Field<int>(record, 1);
            TimeAccountId = Field<int>(record, 2);
            PayOutBeforeFactor = Field<bool>(record, 3);
            PayOutFrom = Field<double>(record, 4);
            PayOutPercent = Field<double>(record, 5);
            PayOutMax = Field<double>(record, 6);
        }

        public override int Value
        {
            get { return TimeAccountUsageID; }
        }

        public int TimeAccountUsageID { get; internal set; }

        public int PersContractPersoID { get; internal set; }

        public int TimeAccountId { get; internal set; }

        /// <summary>The pay-out is taken off before the factor of the time sheet column.</summary>
        public bool PayOutBeforeFactor { get; internal set; }

        public double PayOutFrom { get; internal set; }

        public double PayOutPercent { get; internal set; }

        /// <summary>The most paid out (0: no limit).</summary>
        public double PayOutMax { get; internal set; }

        /// <summary>The pay-out of a month's value (in hours, or the unit of the account).</summary>
        public double GetPayOut(double value)
        {
            double result = Math.Max(0, value - PayOutFrom) * PayOutPercent / 100;
            return PayOutMax > 0 ? Math.Min(result, PayOutMax) : result;
        }
    }
}
