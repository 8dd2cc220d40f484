/*
 * Reads one row of StueckeDetails by column position into read-only values keyed by SNr;
 * ts_DataStueck uses its two flags to decide whether the start and end times are public.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table StueckeDetails: the publishing details of a production.</summary>
    public class ts_DataStueckeDetails : ts_DataClass
    {
        /// <summary>
        /// This column order gives the indexes the constructor reads.
        /// </summary>
        internal const string SelectSql = "SELECT t.SNr, t.PublicStartTime, t.PublicEndTime, t.LastModified, t.UserModified FROM StueckeDetails t";

        internal ts_DataStueckeDetails(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            SNr = Field<int>(record, 0);
            PublicStartTime = Field<bool>(record, 1);
            PublicEndTime = Field<bool>(record, 2);
        }

        public override int Value
        {
            get { return SNr; }
        }

        internal int SNr { get; private set; }

        internal bool PublicStartTime { get; private set; }

        public bool PublicEndTime { get; private set; }
    }
}
