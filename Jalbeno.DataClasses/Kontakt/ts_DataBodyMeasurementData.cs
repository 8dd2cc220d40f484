/*
 * Maps one row of BodyMeasurementData, one measured value for one body measure within one
 * measuring. Values go through the base record by column name. BodyMeasure is found in the cached
 * list of measures, and BodyMeasurement is loaded on first read or held as assigned. Save copies
 * the held measuring's key first, so a measuring must be saved before its values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table BodyMeasurementData: the value of a body measure in a measuring, with a note.</summary>
    public class ts_DataBodyMeasurementData : ts_DataRecord
    {
        private static readonly string[] s_columns = { "BodyMeasurementId", "BodyMeasureId", "MeasuredValue", "Note" };
        internal static readonly string SelectSql = Select("BodyMeasurementData", "BodyMeasurementDataId", s_columns);

        internal ts_DataBodyMeasurementData(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataBodyMeasurementData(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "BodyMeasurementData"; } }

        protected override string KeyColumn { get { return "BodyMeasurementDataId"; } }

        protected override string[] Columns { get { return s_columns; } }

        /// <summary>
        /// Internal, so outside code links a value to its measuring through BodyMeasurement.
        /// </summary>
        internal int BodyMeasurementId
        {
            get { return Get<int>("BodyMeasurementId"); }
            set { Set("BodyMeasurementId", value); }
        }

        public int BodyMeasureId
        {
            get { return Get<int>("BodyMeasureId"); }
            set { Set("BodyMeasureId", value); }
        }

        public string MeasuredValue
        {
            get { return Get<string>("MeasuredValue"); }
            set { Set("MeasuredValue", value); }
        }

        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }

        /// <summary>
        /// Holds the measuring given or loaded, so that Save can read a key the measuring only
        /// received after assignment.
        /// </summary>
        private ts_DataBodyMeasurement m_measurement;

        public ts_DataBodyMeasure BodyMeasure
        {
            // Searches the cached list each time and gives null when no measure has the id.
            get { return ts_evt.BasicCache.GetData_C<ts_DataBodyMeasure_C>(ts_BasicData.BodyMeasure).FirstOrDefault(m => m.BodyMeasureId == BodyMeasureId); }
            set { BodyMeasureId = value == null ? 0 : value.BodyMeasureId; }
        }

        /// <summary>The measuring the value belongs to.</summary>
        public ts_DataBodyMeasurement BodyMeasurement
        {
            get
            {
                // No query runs for a key of 0. When no row is found the field stays null and the
                // next read queries again.
                if (m_measurement == null && BodyMeasurementId != 0)
                    m_measurement = Connection.Load(ts_DataBodyMeasurement.SelectSql + " WHERE t.BodyMeasurementId = @p0", r => new ts_DataBodyMeasurement(Connection, r), BodyMeasurementId).FirstOrDefault();
                return m_measurement;
            }
            set
            {
                m_measurement = value;
                // The id copied here is 0 for an unsaved measuring, which Save corrects later.
                BodyMeasurementId = value == null ? 0 : value.BodyMeasurementId;
            }
        }

        /// <summary>Saves the value; a value of a new measuring takes the measuring's key, which its save gave it.</summary>
        public override bool Save(out string message)
        {
            // Example: a value attached to a new measuring copies 0. The measuring's save then
            // gives it key 57, and this line sets 57 before the value is written. A measuring
            // saved after its values leaves them with 0.
            if (m_measurement != null)
                BodyMeasurementId = m_measurement.BodyMeasurementId;
            return base.Save(out message);
        }
    }
}
