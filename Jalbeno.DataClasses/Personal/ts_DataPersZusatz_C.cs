using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The additional data of all persons for some types.</summary>
    public class ts_DataPersZusatz_C : List<ts_DataPersZusatz>
    {
        public ts_DataPersZusatz_C(TsDBA connection, IEnumerable<ts_DataPersZusatzTyp> types)
        {
            SqlWhere where = new SqlWhere().AddIn("t.PersZDTypID", types.Select(t => t.PersZDTypID));
            AddRange(connection.Load(ts_DataPersZusatz.SelectSql + where, record => new ts_DataPersZusatz(connection, record), where.Values));
        }
    }
}
