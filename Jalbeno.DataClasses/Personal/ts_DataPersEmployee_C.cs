using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The staff data of a person.</summary>
    public class ts_DataPersEmployee_C : List<ts_DataPersEmployee>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersEmployee_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersEmployee.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersEmployee(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersEmployee GetNew()
        {
            return new ts_DataPersEmployee(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersEmployee");
        }
    }
}
