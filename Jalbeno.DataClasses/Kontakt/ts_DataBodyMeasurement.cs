/*
 * Maps one row of BodyMeasurement, the measuring of a person at a time. Values go through the base
 * record's Get and Set by column name, and the key comes from the base Key. Its measured values
 * are held in Data, which this class neither loads nor saves. Delete removes the stored values
 * before the measuring itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table BodyMeasurement: the measuring of a person on a day, with a note; its values are ts_DataBodyMeasurementData.</summary>
    public class ts_DataBodyMeasurement : ts_DataRecord
    {
        private static readonly string[] s_columns = { "PersNr", "MeasuredAt", "Note" };
        internal static readonly string SelectSql = Select("BodyMeasurement", "BodyMeasurementId", s_columns);

        internal ts_DataBodyMeasurement(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataBodyMeasurement(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "BodyMeasurement"; } }

        protected override string KeyColumn { get { return "BodyMeasurementId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int BodyMeasurementId
        {
            // A measuring not yet saved has no key from an insert, and ts_DataBodyMeasurementData
            // copies this key when it is saved.
            get { return Key; }
        }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        public DateTime MeasuredAt
        {
            get { return Get<DateTime>("MeasuredAt"); }
            set { Set("MeasuredAt", value); }
        }

        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }

        public ts_DataPersonal Person
        {
            // A PersNr of 0 stands for no person, and the setter stores 0 for a null person.
            get { return PersNr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(PersNr); }
            set { PersNr = value == null ? 0 : value.PersNr; }
        }

        /// <summary>The values measured, as the caller placed them.</summary>
        public List<ts_DataBodyMeasurementData> Data { get; set; }

        /// <summary>Deletes the measuring with its values.</summary>
        public override bool Delete()
        {
            // A new measuring has no stored values, so the extra delete is skipped. The entries in
            // Data are not touched.
            if (!IsNew)
                Connection.ExecuteNonQuery("DELETE FROM BodyMeasurementData WHERE BodyMeasurementId = @p0", BodyMeasurementId);
            return base.Delete();
        }

        public override string ToString()
        {
            // The date is formatted in the current culture's short form, without the time.
            return MeasuredAt.ToShortDateString();
        }
    }
}
