/*
 * Maps one scene row onto read-only properties by column position. ProductionId is internal, so
 * only this assembly sees which production a scene belongs to.
 */
using System;
using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Scene: a scene of a production.</summary>
    public class ts_DataScene : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.SceneId, t.ProductionId, t.Name, t.LastModified, t.UserModified FROM Scene t";

        internal ts_DataScene(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            // Indexes 0 to 2 follow SelectSql. LastModified and UserModified are not read here.
            SceneId = Field<int>(record, 0);
            ProductionId = Field<int>(record, 1);
            Name = Field<string>(record, 2);
        }

        public override int Value
        {
            get { return SceneId; }
        }

        public int SceneId { get; private set; }

        internal int ProductionId { get; private set; }

        public string Name { get; private set; }
    }
}
