using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The types of additional person data, by name.</summary>
    public class ts_DataPersZusatzTyp_C : List<ts_DataPersZusatzTyp>
    {
        public ts_DataPersZusatzTyp_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataPersZusatzTyp.SelectSql + " ORDER BY t.Bez", record => new ts_DataPersZusatzTyp(connection, record)));
        }

        /// <summary>The types whose values the user may write (all of them with the right to write additional data, else none).</summary>
        public static IEnumerable<ts_DataPersZusatzTyp> GetPerZusatzTypesWithWritePermission()
        {
            if (ts_DataPersZusatz_C.GetPermission() < SQLRight.Write)
                return Enumerable.Empty<ts_DataPersZusatzTyp>();
            return ts_evt.BasicCache.GetData_C<ts_DataPersZusatzTyp_C>(ts_BasicData.PersonalAdditionalType);
        }
    }
}
