/*
 * Maps one row of the table Feiertag. All values live in the base record and are read and written
 * through Get and Set by column name. The same column array feeds SelectSql and Columns, so the
 * loaded, read and written columns cannot drift apart. A row is either a single public holiday or
 * a school-holiday range from Datum to Bis.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.Framework.Tools.FeierTage;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>One row of the table Feiertag: a public holiday (a day) and how it is treated, or school holidays (from Datum to Bis).</summary>
    public class ts_DataFeiertag : ts_DataRecord
    {
        /// <summary>
        /// These names are also the keys of Get and Set below. Adding a column means adding it here
        /// and using its exact name.
        /// </summary>
        private static readonly string[] s_columns = { "Datum", "Bis", "Name", "Art", "IsSchoolHoliday" };
        internal static readonly string SelectSql = Select("Feiertag", "FeiertagID", s_columns);

        internal ts_DataFeiertag(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataFeiertag(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Feiertag"; } }

        protected override string KeyColumn { get { return "FeiertagID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public DateTime Datum
        {
            get { return Get<DateTime>("Datum"); }
            set { Set("Datum", value); }
        }

        /// <summary>The last day of school holidays.</summary>
        public DateTime? Bis
        {
            // Null for a single day; GetSchoolHoliday then treats the range as Datum alone.
            get { return Get<DateTime?>("Bis"); }
            set { Set("Bis", value); }
        }

        public string Name
        {
            get { return Get<string>("Name"); }
            set { Set("Name", value); }
        }

        /// <summary>The name of the holiday.</summary>
        public string Bezeichnung
        {
            // Read-only and always equal to Name.
            get { return Name; }
        }

        public ts_FeiertagArt Art
        {
            get { return Get<ts_FeiertagArt>("Art"); }
            set { Set("Art", value); }
        }

        public bool IsSchoolHoliday
        {
            // The holiday cache leaves rows where this is true out of Holidays and searches only
            // these in GetSchoolHoliday.
            get { return Get<bool>("IsSchoolHoliday"); }
            set { Set("IsSchoolHoliday", value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
