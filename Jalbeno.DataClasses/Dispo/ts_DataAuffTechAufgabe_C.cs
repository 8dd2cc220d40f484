using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The tasks of activities.</summary>
    public class ts_DataAuffTechAufgabe_C : List<ts_DataAuffTechAufgabe>
    {
        public ts_DataAuffTechAufgabe_C(TsDBA connection, IEnumerable<ts_DataAuff> activities)
        {
            SqlWhere where = new SqlWhere().AddIn("t.AuffNr", activities.Select(a => a.AuffNr));
            AddRange(connection.Load(ts_DataAuffTechAufgabe.SelectSql + where + " ORDER BY t.AuffNr, t.AuffTechAufgabeID", record => new ts_DataAuffTechAufgabe(connection, record), where.Values));
        }

        public ts_DataAuffTechAufgabe_C(TsDBA connection, ts_DataAuff activity) : this(connection, new[] { activity })
        {
        }
    }
}
