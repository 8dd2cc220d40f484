/*
 * Loads every field of one distribution list in key order through the current connection
 * ts_evt.aktConnection, and asks the security module for the rights on the table VerteilerFeld.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Kontakt
{
    /// <summary>The fields of a distribution list.</summary>
    public class ts_DataVerteilerFeld_C : List<ts_DataVerteilerFeld>
    {
        public ts_DataVerteilerFeld_C(int verteilerID)
        {
            TsDBA connection = ts_evt.aktConnection;
            AddRange(connection.Load(ts_DataVerteilerFeld.SelectSql + " WHERE t.VerteilerID = @p0 ORDER BY t.VerteilerFeldID", record => new ts_DataVerteilerFeld(connection, record), verteilerID));
        }

        public static Security.SQLRight GetPermission()
        {
            return Security.ts_Security.GetPermission("VerteilerFeld");
        }
    }
}
