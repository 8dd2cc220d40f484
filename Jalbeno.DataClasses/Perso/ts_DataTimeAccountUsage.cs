using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// One row of the table TimeAccountUsage: a time account a work area of a contract uses, and how much of it is
    /// paid out each month (the part above PayOutFrom, by PayOutPercent, at most PayOutMax).
    /// </summary>
    public partial class ts_DataTimeAccountUsage : ts_DataEditable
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
            MarkSaved();
        }

        protected override string Table { get { return "TimeAccountUsage"; } }

        protected override string KeyColumn { get { return "TimeAccountUsageID"; } }

        protected override string[] Columns { get { return new[] { "PersContractPersoID", "TimeAccountId", "PayOutBeforeFactor", "PayOutFrom", "PayOutPercent", "PayOutMax" }; } }

        protected override object[] GetValues()
        {
            return new object[] { PersContractPersoID, TimeAccountId, PayOutBeforeFactor, PayOutFrom, PayOutPercent, PayOutMax };
        }

        protected override int Key
        {
            get { return TimeAccountUsageID; }
            set { TimeAccountUsageID = value; }
        }

        public int TimeAccountUsageID { get; internal set; }

        public int PersContractPersoID { get; internal set; }

        public int TimeAccountId { get; set; }

        /// <summary>The time account (column TimeAccountId).</summary>
        public int ZeitkontoID
        {
            get { return TimeAccountId; }
            set { TimeAccountId = value; }
        }

        /// <summary>The pay-out is taken off before the factor of the time sheet column.</summary>
        public bool PayOutBeforeFactor { get; set; }

        public double PayOutFrom { get; set; }

        public double PayOutPercent { get; set; }

        /// <summary>The most paid out (0: no limit).</summary>
        public double PayOutMax { get; set; }

        public ts_DataPersContractPerso ContractPerso
        {
            get { return Connection.Load(ts_DataPersContractPerso.SelectSql + " WHERE t.PersContractPersoId = @p0", r => new ts_DataPersContractPerso(Connection, r), PersContractPersoID).FirstOrDefault(); }
            set { PersContractPersoID = value == null ? 0 : value.PersContractPersoId; }
        }

        /// <summary>The pay-out of a month's value (in hours, or the unit of the account).</summary>
        public double GetPayOut(double value)
        {
            double result = Math.Max(0, value - PayOutFrom) * PayOutPercent / 100;
            return PayOutMax > 0 ? Math.Min(result, PayOutMax) : result;
        }
    }
}
