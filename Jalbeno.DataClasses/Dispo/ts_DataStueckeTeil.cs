/*
 * Reads one row of StueckeTeil, which links a parent production to a child production at a Sort
 * position, and loads the child production on first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table StueckeTeil: a production that is a part of another.</summary>
    public partial class ts_DataStueckeTeil : ts_DataClass
    {
        /// <summary>
        /// This column order gives the indexes the constructor reads.
        /// </summary>
        internal const string SelectSql = "SELECT t.ProductionPartId, t.ParentProductionId, t.ChildProductionId, t.Sort, t.LastModified, t.UserModified FROM StueckeTeil t";

        internal ts_DataStueckeTeil(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ProductionPartId = Field<int>(record, 0);
            ParentProductionId = Field<int>(record, 1);
            ChildProductionId = Field<int>(record, 2);
            Sort = Field<int>(record, 3);
        }

        public override int Value
        {
            get { return ProductionPartId; }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "ts_DataStueckeTeil_ProductionPartId", ResourceType = typeof(Properties.Resources))]
        public int ProductionPartId { get; private set; }

        public int ParentProductionId { get; private set; }

        public int ChildProductionId { get; private set; }

        public int Sort { get; private set; }

        private ts_DataStueck m_child;

        /// <summary>A part that names its own production.</summary>
        public bool IsItself
        {
            // Such a row places the parent itself among its parts, and ts_DataStueck.Productions
            // skips it so the production is not listed twice.
            get { return ParentProductionId == ChildProductionId; }
        }

        public ts_DataStueck ChildProduction
        {
            get
            {
                // Kept after the first load. A missing child row leaves null, so each later read
                // queries again.
                return m_child ?? (m_child = Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueck(Connection, record), ChildProductionId).FirstOrDefault());
            }
        }
    }
}
