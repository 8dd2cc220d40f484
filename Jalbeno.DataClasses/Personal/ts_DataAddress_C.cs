using System.Collections.Generic;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The addresses of a person (none for a person number below 1: a collection to make new addresses with).</summary>
    public class ts_DataAddress_C : List<ts_DataAddress>
    {
        private readonly TsDBA m_connection;

        public ts_DataAddress_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataAddress.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Sort", record => new ts_DataAddress(connection, record), persNr));
        }

        /// <summary>A new address (not yet stored).</summary>
        public ts_DataAddress GetNew()
        {
            return new ts_DataAddress(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("Address");
        }
    }
}
