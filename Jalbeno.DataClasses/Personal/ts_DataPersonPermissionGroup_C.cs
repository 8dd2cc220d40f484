/*
 * Loads the group releases of one person, ordered by their key, and makes new unstored rows on the
 * same connection. GetPermission reports the user's right on the table PersonalGruppe.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The groups the data of a contact is released to.</summary>
    public class ts_DataPersonPermissionGroup_C : List<ts_DataPersonPermissionGroup>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersonPermissionGroup_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            // A number of 0 or below, as for a person not yet stored, runs no query and leaves the
            // list empty.
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersonPermissionGroup.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.PersonalGruppeID", record => new ts_DataPersonPermissionGroup(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersonPermissionGroup GetNew()
        {
            return new ts_DataPersonPermissionGroup(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersonalGruppe");
        }
    }
}
