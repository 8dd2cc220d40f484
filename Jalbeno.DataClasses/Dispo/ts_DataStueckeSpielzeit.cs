/*
 * Holds one link between a production and a season as an editable row. The key and the two ids are
 * fixed once loaded, while CapacityOffset and PreisNr can change and are written back through the
 * Table, KeyColumn, Columns and GetValues members. Price and Production resolve the ids to rows,
 * and Titel falls back to an empty string.
 */
using System;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// One row of the table StueckeSpielzeit: a production played in a season, with its budget values there: the
    /// percentage points its performances add to the expected utilisation and its price category.
    /// </summary>
    public class ts_DataStueckeSpielzeit : ts_DataEditable
    {
        /// <summary>
        /// Must stay in the same order as the values from GetValues; the key column is kept apart
        /// in KeyColumn.
        /// </summary>
        private static readonly string[] s_columns = { "ProductionId", "SeasonId", "CapacityOffset", "PreisNr" };
        internal const string SelectSql = "SELECT t.StueckeSPZID, t.ProductionId, t.SeasonId, t.CapacityOffset, t.PreisNr, t.LastModified, t.UserModified FROM StueckeSpielzeit t";

        private ts_DataStueck m_production;

        internal ts_DataStueckeSpielzeit(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            StueckeSPZID = Field<int>(record, 0);
            ProductionId = Field<int>(record, 1);
            SeasonId = Field<int>(record, 2);
            CapacityOffset = Field<int>(record, 3);
            PreisNr = Field<int?>(record, 4);
            // Marks the freshly loaded values as saved, so the row starts out unchanged.
            MarkSaved();
        }

        protected override string Table { get { return "StueckeSpielzeit"; } }

        protected override string KeyColumn { get { return "StueckeSPZID"; } }

        protected override string[] Columns { get { return s_columns; } }

        protected override int Key
        {
            get { return StueckeSPZID; }
            set { StueckeSPZID = value; }
        }

        protected override object[] GetValues()
        {
            return new object[] { ProductionId, SeasonId, CapacityOffset, PreisNr };
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "ts_DataStueckeSpielzeit_StueckeSPZID", ResourceType = typeof(Properties.Resources))]
        public int StueckeSPZID { get; private set; }

        public int ProductionId { get; private set; }

        public int SeasonId { get; private set; }

        public int CapacityOffset { get; set; }

        public int? PreisNr { get; set; }

        /// <summary>The production's price category in the season.</summary>
        public ts_DataPreise Price
        {
            // Each read loads all price rows and picks the one with PreisNr; the result is null
            // when PreisNr is null or no row has that number.
            get { return PreisNr == null ? null : new ts_DataPreise_C(Connection).FirstOrDefault(p => p.PreisNr == PreisNr.Value); }
            set { PreisNr = value == null ? (int?)null : value.PreisNr; }
        }

        public ts_DataStueck Production
        {
            // Kept after the first load. When no row has ProductionId, the result stays null and
            // each later read queries again.
            get { return m_production ?? (m_production = Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueck(Connection, record), ProductionId).FirstOrDefault()); }
        }

        public string Titel
        {
            get { return Production == null ? string.Empty : Production.Titel; }
        }
    }
}
