using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The duty roster entries a filter selects, ordered by day.</summary>
    public partial class ts_DataDienstplanEintrag_C : List<ts_DataDienstplanEintrag>
    {
        public ts_DataDienstplanEintrag_C(TsDBA connection, DienstplanFilter filter)
        {
            SqlWhere where = new SqlWhere();
            where.Add("t.Datum >= {0} AND t.Datum < {1}", filter.Period.Start.Date, ts_DataClass.DayAfter(filter.Period.End));
            if (filter.Contract != null)
                where.Add("t.ContractID = {0}", filter.Contract.VertragsNr);
            AddContractConditions(filter, where);
            AddRange(connection.Load(ts_DataDienstplanEintrag.SelectSql + where + " ORDER BY t.Datum", record => new ts_DataDienstplanEintrag(connection, record), where.Values));
            if (filter.Contract != null)
                ForEach(e => e.Vertrag = filter.Contract);
        }
    }
}
