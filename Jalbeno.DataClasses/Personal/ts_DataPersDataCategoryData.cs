/*
 * Maps one row of PersDataCategoryData, which holds a person's text in one category. The key
 * columns PersNr and PersDataCategoryID are resolved to objects: the category comes from the basic
 * data cache and the person is loaded through the row's connection. The setters of both objects
 * write back only the key, with 0 for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersDataCategoryData: the text a person has in a category of personal data.</summary>
    public class ts_DataPersDataCategoryData : ts_DataRecord
    {
        private static readonly string[] s_columns = { "PersNr", "PersDataCategoryID", "TextValue" };
        internal static readonly string SelectSql = Select("PersDataCategoryData", "PersDataCategoryDataID", s_columns);

        internal ts_DataPersDataCategoryData(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersDataCategoryData(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersDataCategoryData"; } }

        protected override string KeyColumn { get { return "PersDataCategoryDataID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        /// <summary>
        /// Internal, so outside code sets the category through PersDataCategory.
        /// </summary>
        internal int PersDataCategoryID
        {
            get { return Get<int>("PersDataCategoryID"); }
            set { Set("PersDataCategoryID", value); }
        }

        public string TextValue
        {
            get { return Get<string>("TextValue"); }
            set { Set("TextValue", value); }
        }

        public ts_DataPersDataCategories PersDataCategory
        {
            // Looks up the cached category whose Value equals PersDataCategoryID. The result is
            // null when none matches, for example when the id is 0.
            get { return ts_evt.BasicCache.GetData_C<ts_DataPersDataCategories_C>(ts_BasicData.PersDataCategories).FirstOrDefault(c => c.Value == PersDataCategoryID); }
            set { PersDataCategoryID = value == null ? 0 : value.Value; }
        }

        public ts_DataPersonal Person
        {
            // Loads the person again on every read, with no caching.
            get { return ts_DataPersonal.Load(Connection, PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }
    }
}
