using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The contract date with a key (none for a key no date has); makes new dates.</summary>
    public partial class ts_DataPersContractDate_C : List<ts_DataPersContractDate>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersContractDate_C(TsDBA connection, int contractDateId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataPersContractDate.SelectSql + " WHERE t.ContractDateId = @p0", record => new ts_DataPersContractDate(connection, record), contractDateId));
        }

        /// <summary>A new, unsaved contract date.</summary>
        public ts_DataPersContractDate GetNew()
        {
            return new ts_DataPersContractDate(m_connection);
        }

        /// <summary>What the logged-in user may do with contract dates: the database's rights on their table.</summary>
        public static eContractDatePermission GetPermission()
        {
            TsDBA connection = ts_evt.aktConnection;
            Func<string, bool> has = right => Convert.ToInt32(connection.ExecuteScalar(connection.IsPostgreSql
                ? "SELECT CASE WHEN has_table_privilege(current_user, 'perscontractdate', @p0) THEN 1 ELSE 0 END"
                : "SELECT HAS_PERMS_BY_NAME('PersContractDate', 'OBJECT', @p0)", right)) == 1;
            if (has("UPDATE") && has("INSERT"))
                return eContractDatePermission.Full;
            return has("SELECT") ? eContractDatePermission.ReadonlyList : eContractDatePermission.None;
        }
    }
}
