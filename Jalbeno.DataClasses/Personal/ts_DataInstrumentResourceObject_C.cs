using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The instruments of a person (none for a person number below 1: a collection to make new ones with).</summary>
    public class ts_DataInstrumentResourceObject_C : List<ts_DataInstrumentResourceObject>
    {
        private readonly TsDBA m_connection;

        public ts_DataInstrumentResourceObject_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataInstrumentResourceObject.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Name", record => new ts_DataInstrumentResourceObject(connection, record), persNr));
        }

        public ts_DataInstrumentResourceObject_C(TsDBA connection, ts_DataPersonal person) : this(connection, person == null ? 0 : person.PersNr)
        {
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataInstrumentResourceObject GetNew()
        {
            return new ts_DataInstrumentResourceObject(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("ResourceObject");
        }
    }
}
