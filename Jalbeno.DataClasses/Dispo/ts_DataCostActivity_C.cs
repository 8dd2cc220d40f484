using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The amounts planned for performances: none (a collection to make new ones with), those of one or of several performances.</summary>
    public class ts_DataCostActivity_C : List<ts_DataCostActivity>
    {
        private readonly TsDBA m_connection;

        public ts_DataCostActivity_C(TsDBA connection)
        {
            m_connection = connection;
        }

        public ts_DataCostActivity_C(TsDBA connection, ts_DataAuff activity)
            : this(connection, new[] { activity })
        {
        }

        public ts_DataCostActivity_C(TsDBA connection, IEnumerable<ts_DataAuff> activities)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().AddIn("t.AuffNr", activities.Select(a => a.AuffNr));
            AddRange(connection.Load(ts_DataCostActivity.SelectSql + where + " ORDER BY t.AuffNr, t.CostTypeId", record => new ts_DataCostActivity(connection, record), where.Values));
        }

        /// <summary>A new amount (not yet stored).</summary>
        public ts_DataCostActivity GetNew()
        {
            return new ts_DataCostActivity(m_connection);
        }

        /// <summary>The user's right on the amounts of performances (the area Budget).</summary>
        public static ts_enumRight GetPermission()
        {
            return ts_Security.GetPermission(ts_DataUserGruppe.ts_Berechtigungsbereich.Budget);
        }
    }
}
