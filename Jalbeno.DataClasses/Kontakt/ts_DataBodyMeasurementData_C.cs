using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    /// <summary>The measured values of a person (none for a number below 1: a collection to make new ones with).</summary>
    public class ts_DataBodyMeasurementData_C : List<ts_DataBodyMeasurementData>
    {
        private readonly TsDBA m_connection;

        public ts_DataBodyMeasurementData_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataBodyMeasurementData.SelectSql + " WHERE t.BodyMeasurementId IN (SELECT m.BodyMeasurementId FROM BodyMeasurement m WHERE m.PersNr = @p0) ORDER BY t.BodyMeasurementDataId", r => new ts_DataBodyMeasurementData(connection, r), persNr));
        }

        public ts_DataBodyMeasurementData_C(TsDBA connection, ts_DataPersonal person)
            : this(connection, person.PersNr)
        {
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataBodyMeasurementData GetNew()
        {
            return new ts_DataBodyMeasurementData(m_connection);
        }
    }
}
