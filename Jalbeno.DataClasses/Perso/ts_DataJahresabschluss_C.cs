using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The year closings of departments.</summary>
    public class ts_DataJahresabschluss_C : List<ts_DataJahresabschluss>
    {
        public ts_DataJahresabschluss_C(TsDBA connection, ts_DataDienstplanArten department)
        {
            AddRange(connection.Load(ts_DataJahresabschluss.SelectSql + " WHERE t.DienstplanArtenID = @p0 ORDER BY t.VonJahr, t.VonMonat", record => new ts_DataJahresabschluss(connection, record), department.DienstplanArtenID));
        }

        /// <summary>The year closings of the department with the key.</summary>
        public ts_DataJahresabschluss_C(TsDBA connection, int departmentId)
        {
            AddRange(connection.Load(ts_DataJahresabschluss.SelectSql + " WHERE t.DienstplanArtenID = @p0 ORDER BY t.VonJahr, t.VonMonat", record => new ts_DataJahresabschluss(connection, record), departmentId));
        }

        /// <summary>A new year closing (saved with Save).</summary>
        public ts_DataJahresabschluss GetNew()
        {
            var result = new ts_DataJahresabschluss(Global.ts_evt.aktConnection);
            Add(result);
            return result;
        }
    }
}
