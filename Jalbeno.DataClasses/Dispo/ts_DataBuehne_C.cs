using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The stages with an activity in a period, ordered by Sort.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataBuehne_C")]
    public class ts_DataBuehne_C : List<ts_DataBuehne>
    {
        /// <summary>All stages, ordered by Sort (the basic cache's list).</summary>
        public ts_DataBuehne_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataBuehne.SelectSql + " ORDER BY t.Sort", record => new ts_DataBuehne(connection, record)));
        }

        public ts_DataBuehne_C(TsDBA connection, Zeitraum period, bool showArchived = false)
        {
            SqlWhere where = new SqlWhere().Add("t.Nr IN (SELECT a.ZrNr FROM Auff a WHERE a.Datum >= {0} AND a.Datum < {1})", period.Start.Date, ts_DataClass.DayAfter(period.End));
            if (!showArchived)
            {
                where.Add("t.Archiv = {0}", false);
            }
            AddRange(connection.Load(ts_DataBuehne.SelectSql + where + " ORDER BY t.Sort", record => new ts_DataBuehne(connection, record), where.Values));
        }

        /// <summary>The stage "none" (Nr 0) on which new activities start; null when the table holds no such row.</summary>
        public static ts_DataBuehne GetEmptyStage()
        {
            TsDBA connection = Global.ts_evt.aktConnection;
            return connection.Load(ts_DataBuehne.SelectSql + " WHERE t.Nr = @p0", record => new ts_DataBuehne(connection, record), 0).FirstOrDefault();
        }

        internal ts_DataBuehne_C(IEnumerable<ts_DataBuehne> stages)
        {
            AddRange(stages);
        }
    }
}
