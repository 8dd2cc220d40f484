/*
 * Maps one running-order row onto read-only properties by column position. Sections of a
 * production share ProductionId, and the query has no ORDER BY, so a caller that needs them in
 * order must sort by Position itself.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table ProductionTimeFlow: a section (act, pause) of a production's running order.</summary>
    public class ts_DataProductionTimeFlow : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ProductionTimeFlowId, t.ProductionId, t.Position, t.Name, t.Duration, t.IsPause, t.LastModified, t.UserModified FROM ProductionTimeFlow t";

        internal ts_DataProductionTimeFlow(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 5 follow SelectSql's column list. The trailing LastModified and
            // UserModified columns are not read here.
            ProductionTimeFlowId = Field<int>(record, 0);
            ProductionId = Field<int>(record, 1);
            Position = Field<int>(record, 2);
            Name = Field<string>(record, 3);
            Duration = Field<int>(record, 4);
            IsPause = Field<bool>(record, 5);
        }

        /// <summary>
        /// The row's key is ProductionTimeFlowId.
        /// </summary>
        public override int Value
        {
            get { return ProductionTimeFlowId; }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "ts_DataProductionTimeFlow_ProductionTimeFlowId", ResourceType = typeof(Properties.Resources))]
        public int ProductionTimeFlowId { get; private set; }

        public int ProductionId { get; private set; }

        public int Position { get; private set; }

        public string Name { get; private set; }

        /// <summary>The length in minutes.</summary>
        public int Duration { get; private set; }

        public bool IsPause { get; private set; }
    }
}
