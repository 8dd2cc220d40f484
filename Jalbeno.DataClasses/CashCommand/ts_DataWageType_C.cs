/*
 * Loads either all wage types sorted by number or, by primary key, the one matching type. With a
 * key that no row has, the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.CashCommand
{
    /// <summary>The wage types.</summary>
    public class ts_DataWageType_C : List<ts_DataWageType>
    {
        public ts_DataWageType_C(TsDBA connection)
        {
            // Number is text, so the database sorts it as a string, where "10" comes before "9".
            AddRange(connection.Load(ts_DataWageType.SelectSql + " ORDER BY t.Number", record => new ts_DataWageType(connection, record)));
        }

        public ts_DataWageType_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataWageType.SelectSql + " WHERE t.WageTypeId = @p0", record => new ts_DataWageType(connection, record), primaryKey));
        }
    }
}
