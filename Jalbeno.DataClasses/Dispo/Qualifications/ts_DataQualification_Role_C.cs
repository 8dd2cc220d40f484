/*
 * Loads the qualifications stored for one role and keeps the connection, so that GetNew can make
 * new qualifications on the same connection.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The qualifications of a role (roleId -1: none, a collection to make new ones from).</summary>
    public class ts_DataQualification_Role_C : List<ts_DataQualification_Role>
    {
        private readonly TsDBA m_connection;

        public ts_DataQualification_Role_C(TsDBA connection, int roleId)
        {
            m_connection = connection;
            // A role id that matches no row, such as -1, yields an empty list.
            AddRange(connection.Load(ts_DataQualification_Role.SelectSql + " WHERE t.RoleId = @p0", record => new ts_DataQualification_Role(connection, record), roleId));
        }

        public ts_DataQualification_Role GetNew()
        {
            return new ts_DataQualification_Role(m_connection);
        }
    }
}
