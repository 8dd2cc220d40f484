using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The year closes of a department, by month.</summary>
    public class ts_DataJahresabschluss_C : List<ts_DataJahresabschluss>
    {
        private readonly TsDBA m_connection;

        public ts_DataJahresabschluss_C(TsDBA connection, int departmentId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataJahresabschluss.SelectSql + " WHERE t.DienstplanArtenId = @p0 ORDER BY t.VonJahrMonat", r => new ts_DataJahresabschluss(connection, r), departmentId));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataJahresabschluss GetNew()
        {
            return new ts_DataJahresabschluss(m_connection);
        }
    }
}
