/*
 * Holds one department's use of a bonus type, stored in ZulagenDienstplanArt: the department, the
 * bonus number, where the bonus is shown and its place in the order. Values live in the base
 * record by column name, so every name used with Get and Set must appear in s_columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table ZulagenDienstplanArt: a bonus type a department uses, and where it is shown (ShowBonusIn flags).</summary>
    public class ts_DataZulagenDienstplanArt : ts_DataRecord
    {
        /// <summary>
        /// The key column is given to Select and KeyColumn separately, not in this list.
        /// </summary>
        private static readonly string[] s_columns = { "DienstplanArtenID", "ZulagenNr", "ShowBonusIn", "Sort" };
        internal static readonly string SelectSql = Select("ZulagenDienstplanArt", "ZulagenDienstplanArtId", s_columns);

        internal ts_DataZulagenDienstplanArt(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZulagenDienstplanArt(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "ZulagenDienstplanArt"; } }

        protected override string KeyColumn { get { return "ZulagenDienstplanArtId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int DienstplanArtenID
        {
            get { return Get<int>("DienstplanArtenID"); }
            set { Set("DienstplanArtenID", value); }
        }

        internal int ZulagenNr
        {
            get { return Get<int>("ZulagenNr"); }
            set { Set("ZulagenNr", value); }
        }

        public ShowBonusInOptions ShowBonusIn
        {
            // Read and written as ShowBonusInOptions, so the stored number maps straight onto that
            // enum's values.
            get { return Get<ShowBonusInOptions>("ShowBonusIn"); }
            set { Set("ShowBonusIn", value); }
        }

        public int Sort
        {
            get { return Get<int>("Sort"); }
            set { Set("Sort", value); }
        }

        /// <summary>The bonus type (from the cached bonus types).</summary>
        public ts_DataZulagen Zulage
        {
            // Matches ZulagenNr against the cached bonus types; the result is null when the number
            // is not among them.
            get { return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes).FirstOrDefault(z => z.ZulagenNr == ZulagenNr); }
        }
    }
}
