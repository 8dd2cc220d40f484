using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The kinds of year closings.</summary>
    public class ts_DataYearCloseType_C : List<ts_DataYearCloseType>
    {
        public ts_DataYearCloseType_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataYearCloseType.SelectSql + " ORDER BY t.Name", record => new ts_DataYearCloseType(connection, record)));
        }

        /// <summary>The kind with the key from the session's cache.</summary>
        public static ts_DataYearCloseType Get(int yearCloseTypeId)
        {
            return Global.ts_evt.BasicCache.GetDataByPK<ts_DataYearCloseType>(Global.ts_BasicData.YearCloseType, yearCloseTypeId);
        }
    }
}
