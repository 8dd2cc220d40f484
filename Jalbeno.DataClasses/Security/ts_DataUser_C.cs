/*
 * Loads all users from Benutzer, sorted by login, and maps each row by position through Read.
 */
using System.Collections.Generic;
using System.Data;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>The users of the table Benutzer, ordered by login.</summary>
    public class ts_DataUser_C : List<ts_DataUser>
    {
        internal const string SelectSql = "SELECT UserName, IsInactive, IsGroup FROM Benutzer";

        public ts_DataUser_C(TsDBA connection)
        {
            AddRange(connection.Load(SelectSql + " ORDER BY UserName", Read));
        }

        internal static ts_DataUser Read(IDataRecord record)
        {
            // Column 0 is the login, 1 is IsInactive and 2 is IsGroup, in the order of SelectSql.
            return new ts_DataUser(ts_DataClass.Field<string>(record, 0), ts_DataClass.Field<bool>(record, 1), ts_DataClass.Field<bool>(record, 2));
        }
    }
}
