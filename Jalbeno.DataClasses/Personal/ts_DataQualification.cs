/*
 * Maps one qualification row, with its name and category number, through the base record's column
 * access. Its number is the row key, exposed under two spellings. The category is not cached:
 * QualificationCategory runs a new query on the record's connection every time it is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Qualification: a qualification a person can have (an instrument, a language, ...), of a category.</summary>
    public class ts_DataQualification : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Name", "QualificationCategoryID" };
        internal static readonly string SelectSql = Select("Qualification", "QualificationID", s_columns);

        internal ts_DataQualification(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataQualification(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Qualification"; } }

        protected override string KeyColumn { get { return "QualificationID"; } }

        protected override string[] Columns { get { return s_columns; } }

        /// <summary>
        /// Both spellings return the same key value.
        /// </summary>
        public int QualificationID
        {
            get { return Key; }
        }

        public int QualificationId
        {
            get { return Key; }
        }

        /// <summary>The number of the category.</summary>
        public int QualificationCategoryId
        {
            // A public, read-only view of the category number, which only internal code can set.
            get { return QualificationCategoryID; }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        internal int QualificationCategoryID
        {
            get { return Get<int>("QualificationCategoryID"); }
            set { Set("QualificationCategoryID", value); }
        }

        public ts_DataQualificationCategory QualificationCategory
        {
            // Returns null when no category has the stored number; each read is a new query and
            // returns a new object.
            get { return Connection.Load(ts_DataQualificationCategory.SelectSql + " WHERE t.QualificationCategoryID = @p0", r => new ts_DataQualificationCategory(Connection, r), QualificationCategoryID).FirstOrDefault(); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
