using System.Collections.Generic;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The work with the primary key (none for -1).</summary>
    public class ts_DataWork_C : List<ts_DataWork>
    {
        private readonly TsDBA m_connection;

        public ts_DataWork_C(TsDBA connection, int workId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataWork.SelectSql + " WHERE t.WorkId = @p0", record => new ts_DataWork(connection, record), workId));
        }

        internal ts_DataWork_C(TsDBA connection, IEnumerable<int> workIds)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().AddIn("t.WorkId", workIds);
            AddRange(connection.Load(ts_DataWork.SelectSql + where, record => new ts_DataWork(connection, record), where.Values));
        }

        /// <summary>A new work, inserted by its Save.</summary>
        public ts_DataWork GetNew()
        {
            return new ts_DataWork(m_connection);
        }

        /// <summary>The right of the logged-in user on the table Work: Write with the right to change rows, Read with the right to read them.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("Work");
        }
    }
}
