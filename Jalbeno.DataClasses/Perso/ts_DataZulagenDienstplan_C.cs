using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The bonuses booked on duty roster entries.</summary>
    public partial class ts_DataZulagenDienstplan_C : List<ts_DataZulagenDienstplan>
    {
        private readonly TsDBA m_connection;

        /// <summary>The bonuses of the entries.</summary>
        public ts_DataZulagenDienstplan_C(TsDBA connection, IEnumerable<ts_DataDienstplanEintrag> entries)
        {
            m_connection = connection;
            Dictionary<int, ts_DataDienstplanEintrag> byId = entries.Where(e => !e.IsNew).ToDictionary(e => e.DienstplanID);
            SqlWhere where = new SqlWhere().AddIn("t.DienstplanID", byId.Keys);
            foreach (ts_DataZulagenDienstplan bonus in connection.Load(ts_DataZulagenDienstplan.SelectSql + where, record => new ts_DataZulagenDienstplan(connection, record), where.Values))
            {
                bonus.DienstplanEintrag = byId[bonus.DienstplanID];
                Add(bonus);
            }
        }

        /// <summary>The bonuses of the entries of the contracts in the period (of the work plan).</summary>
        public ts_DataZulagenDienstplan_C(TsDBA connection, Jalbeno.Framework.Tools.Zeitraum period, IEnumerable<Personal.ts_DataPersContract> contracts)
            : this(connection, new ts_DataDienstplanEintrag_C(connection, new DienstplanFilter(period) { Contracts = contracts, DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan() }))
        {
        }

        /// <summary>A new bonus (saved with Save).</summary>
        public ts_DataZulagenDienstplan GetNew()
        {
            var result = new ts_DataZulagenDienstplan(m_connection);
            Add(result);
            return result;
        }
    }
}
