using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The day bonuses of contracts in a period.</summary>
    public class ts_DataZulagenDienstplan_C : List<ts_DataZulagenDienstplan>
    {
        private readonly TsDBA m_connection;

        public ts_DataZulagenDienstplan_C(TsDBA connection, IEnumerable<int> contractIds, Jalbeno.Framework.Tools.Zeitraum period)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere().AddIn("t.ContractID", contractIds.Cast<object>());
            where.Add("t.Datum >= {0} AND t.Datum < {1}", period.Start.Date, ts_DataClass.DayAfter(period.End));
            AddRange(connection.Load(ts_DataZulagenDienstplan.SelectSql + where + " ORDER BY t.Datum", r => new ts_DataZulagenDienstplan(connection, r), where.Values));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataZulagenDienstplan GetNew()
        {
            return new ts_DataZulagenDienstplan(m_connection);
        }
    }
}
