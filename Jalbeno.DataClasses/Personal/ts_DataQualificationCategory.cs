/*
 * Maps one category of qualifications, with a name and a module, through column access on the base
 * record. Its qualifications are not stored with it. Each read of Qualifications loads all
 * qualifications through a new collection and keeps those whose category number equals this key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table QualificationCategory: a category of qualifications (e.g. instruments), of a module.</summary>
    public class ts_DataQualificationCategory : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Name", "Module" };
        internal static readonly string SelectSql = Select("QualificationCategory", "QualificationCategoryID", s_columns);

        internal ts_DataQualificationCategory(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataQualificationCategory(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "QualificationCategory"; } }

        protected override string KeyColumn { get { return "QualificationCategoryID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int QualificationCategoryId
        {
            get { return Key; }
        }

        /// <summary>The qualifications of the category.</summary>
        public List<ts_DataQualification> Qualifications
        {
            // Filters in memory after loading every qualification, so reading this in a loop over
            // categories repeats the full load each time.
            get { return new ts_DataQualification_C(Connection).Where(q => q.QualificationCategoryId == QualificationCategoryId).ToList(); }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        public ts_Module Module
        {
            get { return Get<ts_Module>("Module"); }
            set { Set("Module", value); }
        }

        public override string ToString()
        {
            // The name is also the display text; it is null while no name is set.
            return Name;
        }
    }
}
