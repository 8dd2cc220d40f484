/*
 * Loads every qualification, ordered by name, into this list when it is built, and keeps the
 * connection so GetNew can make unsaved rows that use the same one; GetPermission reads the user's
 * right separately.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The qualifications, by name.</summary>
    public class ts_DataQualification_C : List<ts_DataQualification>
    {
        /// <summary>
        /// GetNew hands this same connection to each new row, so new and loaded rows share it.
        /// </summary>
        private readonly TsDBA m_connection;

        public ts_DataQualification_C(TsDBA connection)
        {
            m_connection = connection;
            // Loading happens once, in the constructor; an empty table leaves the list empty.
            AddRange(connection.Load(ts_DataQualification.SelectSql + " ORDER BY t.Name", record => new ts_DataQualification(connection, record)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataQualification GetNew()
        {
            return new ts_DataQualification(m_connection);
        }

        /// <summary>The user's right on the qualifications of roles.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("QualificationRole");
        }
    }
}
