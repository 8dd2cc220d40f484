/*
 * Read-only mapping of a release model row. The record constructor takes ModelID and Name by
 * column position, Value exposes the ID as the key, and ToString gives the name, so a model shows
 * by name wherever it is turned into text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>One row of the table DutyRosterReleaseModel: a release model of duty rosters, the steps (workflows) between statuses.</summary>
    public partial class ts_DataDutyRosterReleaseModel : ts_DataClass
    {
        /// <summary>
        /// The collection class appends its WHERE clause to this text.
        /// </summary>
        internal const string SelectSql = "SELECT t.ModelID, t.Name, t.LastModified, t.UserModified FROM DutyRosterReleaseModel t";

        internal ts_DataDutyRosterReleaseModel(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataDutyRosterReleaseModel(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ModelID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
        }

        public override int Value
        {
            get { return ModelID; }
        }

        public int ModelID { get; internal set; }

        public string Name { get; internal set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
