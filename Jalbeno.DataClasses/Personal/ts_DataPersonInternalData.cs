/*
 * Maps one row of a person's internal data, with the base record doing all reading and writing by
 * column name. The row has its own key, PersonInternalDataID, and points to the person through
 * PersNr. Finding the row of a person therefore means querying by PersNr, not by the key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersonInternalData: the confidential data the theatre keeps on a person (default fees and travel costs, an internal note).</summary>
    public class ts_DataPersonInternalData : ts_DataRecord
    {
        /// <summary>
        /// The key column is not in this list; Select and the base record receive it separately,
        /// through KeyColumn.
        /// </summary>
        private static readonly string[] s_columns = { "PersNr", "DefaultPerformanceFee", "DefaultRehersalFee", "DefaultTravelCosts", "InternalNote" };
        internal static readonly string SelectSql = Select("PersonInternalData", "PersonInternalDataID", s_columns);

        internal ts_DataPersonInternalData(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersonInternalData(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersonInternalData"; } }

        protected override string KeyColumn { get { return "PersonInternalDataID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        public decimal? DefaultPerformanceFee
        {
            // Null means no default fee is stored, which is different from a fee of zero; the same
            // holds for the rehearsal fee and the travel costs.
            get { return Get<decimal?>("DefaultPerformanceFee"); }
            set { Set("DefaultPerformanceFee", value); }
        }

        public decimal? DefaultRehersalFee
        {
            get { return Get<decimal?>("DefaultRehersalFee"); }
            set { Set("DefaultRehersalFee", value); }
        }

        public decimal? DefaultTravelCosts
        {
            get { return Get<decimal?>("DefaultTravelCosts"); }
            set { Set("DefaultTravelCosts", value); }
        }

        public string InternalNote
        {
            get { return Get<string>("InternalNote"); }
            set { Set("InternalNote", value); }
        }
    }
}
