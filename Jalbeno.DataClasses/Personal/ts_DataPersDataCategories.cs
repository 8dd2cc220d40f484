/*
 * Maps one row of PersDataCategories to a record with a name and a sort number. SelectSql is built
 * once from the table, key and column list, and the collection class appends its ORDER BY to it.
 * ToString shows the category name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersDataCategories: a category of free text data kept on persons.</summary>
    public class ts_DataPersDataCategories : ts_DataRecord
    {
        /// <summary>
        /// The stored columns other than the key. SelectSql and Columns share this same array, so
        /// the query and the saved fields always agree.
        /// </summary>
        private static readonly string[] s_columns = { "CategoryName", "Sort" };
        /// <summary>
        /// Built once per type. Callers add clauses that refer to the alias t.
        /// </summary>
        internal static readonly string SelectSql = Select("PersDataCategories", "PersDataCategoryID", s_columns);

        internal ts_DataPersDataCategories(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersDataCategories(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersDataCategories"; } }

        protected override string KeyColumn { get { return "PersDataCategoryID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public string CategoryName
        {
            get { return Get<string>("CategoryName"); }
            set { Set("CategoryName", value); }
        }

        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        /// <summary>
        /// A list or combo box shows the name. A category with no name gives null.
        /// </summary>
        public override string ToString()
        {
            return CategoryName;
        }
    }
}
