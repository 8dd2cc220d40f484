using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    /// <summary>The measurings of a person, by day (none for a number below 1: a collection to make new ones with).</summary>
    public class ts_DataBodyMeasurement_C : List<ts_DataBodyMeasurement>
    {
        private readonly TsDBA m_connection;

        public ts_DataBodyMeasurement_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataBodyMeasurement.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.MeasuredAt", r => new ts_DataBodyMeasurement(connection, r), persNr));
        }

        public ts_DataBodyMeasurement_C(TsDBA connection, ts_DataPersonal person)
            : this(connection, person.PersNr)
        {
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataBodyMeasurement GetNew()
        {
            return new ts_DataBodyMeasurement(m_connection);
        }
    }
}
