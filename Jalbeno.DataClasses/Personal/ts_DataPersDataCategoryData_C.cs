using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The personal data of a person (none for a person number below 1: a collection to make new data with).</summary>
    public class ts_DataPersDataCategoryData_C : List<ts_DataPersDataCategoryData>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersDataCategoryData_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersDataCategoryData.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersDataCategoryData(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersDataCategoryData GetNew()
        {
            return new ts_DataPersDataCategoryData(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersDataCategoryData");
        }
    }
}
