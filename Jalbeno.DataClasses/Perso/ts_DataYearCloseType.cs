using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table YearCloseType: a kind of year closing (e.g. by calendar year or by season), the accounts closed with it.</summary>
    public partial class ts_DataYearCloseType : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.YearCloseTypeId, t.Name, t.StartMonth, t.LastModified, t.UserModified FROM YearCloseType t";

        internal ts_DataYearCloseType(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataYearCloseType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            YearCloseTypeId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            StartMonth = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return YearCloseTypeId; }
        }

        public int YearCloseTypeId { get; internal set; }

        public string Name { get; internal set; }

        /// <summary>The first month of the closing year (1 for January).</summary>
        public int StartMonth { get; internal set; }

        /// <summary>The time accounts closed with this kind.</summary>
        public IList<ts_DataZeitkonten> Accounts
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten).Where(a => a.YearCloseTypeId == YearCloseTypeId).ToList(); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
