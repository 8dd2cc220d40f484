/*
 * Loads the bonuses of one role at construction and keeps the connection so that GetNew can create
 * unsaved bonuses on it.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The bonuses of a role.</summary>
    public class ts_DataRoleBonus_C : List<ts_DataRoleBonus>
    {
        private readonly TsDBA m_connection;

        public ts_DataRoleBonus_C(TsDBA connection, int roleId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataRoleBonus.SelectSql + " WHERE t.RoleId = @p0", record => new ts_DataRoleBonus(connection, record), roleId));
        }

        public ts_DataRoleBonus GetNew()
        {
            // The new bonus is not added to this list, and its RoleId stays 0 until it is set.
            return new ts_DataRoleBonus(m_connection);
        }
    }
}
