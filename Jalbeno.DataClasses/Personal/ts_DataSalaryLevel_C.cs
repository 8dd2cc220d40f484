using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The salary levels, ordered by name.</summary>
    public class ts_DataSalaryLevel_C : List<ts_DataSalaryLevel>
    {
        public ts_DataSalaryLevel_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataSalaryLevel.SelectSql + " ORDER BY t.SalaryLevelName", record => new ts_DataSalaryLevel(connection, record)));
        }

        /// <summary>The level with the key; null when there is none.</summary>
        public static ts_DataSalaryLevel GetSalaryLevel(TsDBA connection, int salaryLevelId)
        {
            return connection.Load(ts_DataSalaryLevel.SelectSql + " WHERE t.SalaryLevelId = @p0", record => new ts_DataSalaryLevel(connection, record), salaryLevelId).FirstOrDefault();
        }
    }
}
