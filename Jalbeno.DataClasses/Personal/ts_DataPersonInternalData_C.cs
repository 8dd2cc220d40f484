using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The confidential data of a person (none for a person number below 1: a collection to make new data with).</summary>
    public class ts_DataPersonInternalData_C : List<ts_DataPersonInternalData>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersonInternalData_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersonInternalData.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersonInternalData(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersonInternalData GetNew()
        {
            return new ts_DataPersonInternalData(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersonInternalData");
        }
    }
}
