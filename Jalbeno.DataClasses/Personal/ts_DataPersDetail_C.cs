using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The personal details of a person (none for a person number below 1: a collection to make new details with).</summary>
    public class ts_DataPersDetail_C : List<ts_DataPersDetail>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersDetail_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersDetail.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersDetail(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersDetail GetNew()
        {
            return new ts_DataPersDetail(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersDetails");
        }
    }
}
