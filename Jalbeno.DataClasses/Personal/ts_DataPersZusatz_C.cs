/*
 * Loads additional person data either for one person or for all persons with any of a set of
 * types. It creates new rows on the same connection and gives the user's right on the table
 * PersZusatz.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>Additional person data: of a person, or of all persons for some types.</summary>
    public class ts_DataPersZusatz_C : List<ts_DataPersZusatz>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersZusatz_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            // A number of 0 or less, as on an unsaved person, leaves the list empty without a
            // query.
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersZusatz.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersZusatz(connection, record), persNr));
        }

        public ts_DataPersZusatz_C(TsDBA connection, IEnumerable<ts_DataPersZusatzTyp> types)
        {
            m_connection = connection;
            // Matches rows of every person whose type is one of the given types.
            SqlWhere where = new SqlWhere().AddIn("t.PersZDTypID", types.Select(t => t.PersZDTypID));
            AddRange(connection.Load(ts_DataPersZusatz.SelectSql + where, record => new ts_DataPersZusatz(connection, record), where.Values));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersZusatz GetNew()
        {
            return new ts_DataPersZusatz(m_connection);
        }

        public static SQLRight GetPermission()
        {
            // The right on the table PersZusatz, the same for every row.
            return ts_Security.GetPermission("PersZusatz");
        }
    }
}
