using System.Collections.Generic;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>The seats of all users, or only those of the logged-in user.</summary>
    public class ts_DataUserLicense_C : List<ts_DataUserLicense>
    {
        public ts_DataUserLicense_C(TsDBA connection, bool currentUserOnly)
        {
            AddRange(currentUserOnly
                ? connection.Load(ts_DataUserLicense.SelectSql + " WHERE UserName = @p0", record => new ts_DataUserLicense(record), connection.UserName)
                : connection.Load(ts_DataUserLicense.SelectSql, record => new ts_DataUserLicense(record)));
        }
    }
}
