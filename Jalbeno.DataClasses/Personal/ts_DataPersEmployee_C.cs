using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The staff data of a person.</summary>
    public class ts_DataPersEmployee_C : List<ts_DataPersEmployee>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersEmployee_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersEmployee.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersEmployee(connection, record), persNr));
        }

        /// <summary>The staff data of all persons (onlyWithCapacityOffset: of those with a utilisation offset).</summary>
        public ts_DataPersEmployee_C(TsDBA connection, bool onlyWithCapacityOffset)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataPersEmployee.SelectSql + (onlyWithCapacityOffset ? " WHERE t.CapacityOffset <> 0" : string.Empty), record => new ts_DataPersEmployee(connection, record)));
        }

        /// <summary>No rows yet: for GetNew.</summary>
        public ts_DataPersEmployee_C(TsDBA connection)
        {
            m_connection = connection;
        }

        /// <summary>The utilisation offsets of the staff cast in each activity (their CapacityOffset summed), by activity number; activities without are left out.</summary>
        public static Dictionary<int, double> GetActivityCapacityDictonary(IEnumerable<Dispo.ts_DataAuff> activities)
        {
            SqlWhere where = new SqlWhere().AddIn("b.AuffNr", activities.Select(a => a.AuffNr));
            where.Add("e.CapacityOffset <> {0}", 0d);
            return ts_evt.aktConnection.Load("SELECT b.AuffNr, SUM(e.CapacityOffset) FROM Besetzung b JOIN PersEmployee e ON e.PersNr = b.PersNr" + where + " GROUP BY b.AuffNr",
                record => new KeyValuePair<int, double>(System.Convert.ToInt32(record[0]), System.Convert.ToDouble(record[1])), where.Values).ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersEmployee GetNew()
        {
            return new ts_DataPersEmployee(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersEmployee");
        }
    }
}
