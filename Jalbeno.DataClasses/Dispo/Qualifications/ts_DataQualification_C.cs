using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All qualifications (the basic data cache's).</summary>
    public class ts_DataQualification_C : List<ts_DataQualification>
    {
        public ts_DataQualification_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataQualification.SelectSql + " ORDER BY t.Name", record => new ts_DataQualification(connection, record)));
        }

        /// <summary>The user's right on the qualifications of roles.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("QualificationRole");
        }
    }
}
