/*
 * Maps one ActivityScene row: the scene and production an activity plays, and the basic-cast
 * position scheduled for it. Scene and Production run a new query on every read and keep nothing.
 * Each returns null when its id is null or no row matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table ActivityScene: a scene played in an activity, with the basic cast that plays it.</summary>
    public class ts_DataActivityScene : ts_DataClass
    {
        /// <summary>
        /// The constructor reads indexes 0 to 4 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.ActivitySceneId, t.AuffNr, t.SceneId, t.ProductionId, t.ScheduledBasicCast, t.LastModified, t.UserModified FROM ActivityScene t";

        internal ts_DataActivityScene(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ActivitySceneId = Field<int>(record, 0);
            AuffNr = Field<int>(record, 1);
            SceneId = Field<int?>(record, 2);
            ProductionId = Field<int?>(record, 3);
            ScheduledBasicCast = Field<BasicCastPosition?>(record, 4);
        }

        public override int Value
        {
            get { return ActivitySceneId; }
        }

        internal int ActivitySceneId { get; private set; }

        internal int AuffNr { get; private set; }

        internal int? SceneId { get; private set; }

        internal int? ProductionId { get; private set; }

        public BasicCastPosition? ScheduledBasicCast { get; private set; }

        public ts_DataScene Scene
        {
            // Every read queries again, so a caller that needs the scene more than once should
            // keep the result.
            get { return SceneId == null ? null : Connection.Load(ts_DataScene.SelectSql + " WHERE t.SceneId = @p0", record => new ts_DataScene(Connection, record), SceneId.Value).FirstOrDefault(); }
        }

        public ts_DataStueck Production
        {
            get { return ProductionId == null ? null : Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueck(Connection, record), ProductionId.Value).FirstOrDefault(); }
        }
    }
}
