using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>One row of the table DutyRosterPeriodStatus: a status a period of a duty roster can have in its release (e.g. planned, released); a read-only status locks the roster.</summary>
    public partial class ts_DataDutyRosterPeriodStatus : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.StatusID, t.Name, t.IsReadonlyStatus, t.IsClosedStatus, t.IsDraftStatus, t.LastModified, t.UserModified FROM DutyRosterPeriodStatus t";

        internal ts_DataDutyRosterPeriodStatus(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataDutyRosterPeriodStatus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            StatusID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            IsReadonlyStatus = Field<bool>(record, 2);
            IsClosedStatus = Field<bool>(record, 3);
            IsDraftStatus = Field<bool>(record, 4);
        }

        public override int Value
        {
            get { return StatusID; }
        }

        public int StatusID { get; internal set; }

        public string Name { get; internal set; }

        public bool IsReadonlyStatus { get; internal set; }

        /// <summary>The status of a closed period.</summary>
        public bool IsClosedStatus { get; internal set; }

        /// <summary>The status of a period being drafted.</summary>
        public bool IsDraftStatus { get; internal set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
