using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Relations between contacts: those of which a person is the parent or the child.</summary>
    public class ts_DataPersAgentur_C : List<ts_DataPersAgentur>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersAgentur_C(TsDBA connection)
        {
            m_connection = connection;
        }

        /// <summary>The relations in which the person is the parent (children true) or the child.</summary>
        public ts_DataPersAgentur_C(TsDBA connection, int persNr, bool children)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataPersAgentur.SelectSql + (children ? " WHERE t.PersNr = @p0" : " WHERE t.ChildPersNr = @p0") + " ORDER BY t.PersAgenturID",
                record => new ts_DataPersAgentur(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersAgentur GetNew()
        {
            return new ts_DataPersAgentur(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersAgentur");
        }
    }
}
