/*
 * Maps one row that links a person to an attachment. The base record reads and writes columns by
 * name through Get and Set. SelectSql, built from the table, key and column list, is what
 * collections load these rows with. The owning group is stored only as a number and is looked up
 * in the cached group list on each read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersonAttachment: a file of the attachment service linked to a person, owned by a group and public or not.</summary>
    public class ts_DataPersonAttachment : ts_DataRecord
    {
        /// <summary>
        /// The key column PersonAttachmentId is not in this list; Select gets it as its own
        /// argument and the base record gets it through KeyColumn.
        /// </summary>
        private static readonly string[] s_columns = { "AttachmentId", "PersNr", "GruppeID", "PublicPermission" };
        internal static readonly string SelectSql = Select("PersonAttachment", "PersonAttachmentId", s_columns);

        internal ts_DataPersonAttachment(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersonAttachment(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersonAttachment"; } }

        protected override string KeyColumn { get { return "PersonAttachmentId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int AttachmentId
        {
            get { return Get<int>("AttachmentId"); }
            set { Set("AttachmentId", value); }
        }

        public int PersonId
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        internal int? GruppeID
        {
            get { return Get<int?>("GruppeID"); }
            set { Set("GruppeID", value); }
        }

        public PublicPermission PublicPermission
        {
            get { return Get<PublicPermission>("PublicPermission"); }
            set { Set("PublicPermission", value); }
        }

        /// <summary>The group owning the link.</summary>
        public ts_DataGroup Owner
        {
            // A null number gives no owner; otherwise the result is the first cached group with
            // that number, or null when the cache holds none.
            get { return GruppeID == null ? null : ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).FirstOrDefault(g => g.GruppeID == GruppeID.Value); }
            // Setting null writes null to the column, not zero.
            set { GruppeID = value == null ? (int?)null : value.GruppeID; }
        }
    }
}
