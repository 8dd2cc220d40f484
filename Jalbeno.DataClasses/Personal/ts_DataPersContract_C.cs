using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The contracts a contract filter selects.</summary>
    public class ts_DataPersContract_C : List<ts_DataPersContract>
    {
        public ts_DataPersContract_C(TsDBA connection, ContractFilter filter)
        {
            SqlWhere where = new SqlWhere();
            if (filter.Period != null)
            {
                where.Add("t.VertragVon IS NULL OR t.VertragVon <= {0}", filter.Period.Value.End);
                where.Add("t.VertragBis IS NULL OR t.VertragBis >= {0}", filter.Period.Value.Start.Date);
            }
            if (filter.CompanyOrPerson == PersonFilter.CompanyPerson.Person)
            {
                where.Add("t.PersNr IN (SELECT p.PersNr FROM Personal p WHERE p.IsCompany = {0})", false);
            }
            if (filter.ActiveInactiveFilter == FilterActiveInactivePersons.OnlyActive)
            {
                where.Add("t.PersNr IN (SELECT p.PersNr FROM Personal p WHERE p.IsInactive = {0})", false);
            }
            AddRange(connection.Load(ts_DataPersContract.SelectSql + where + " ORDER BY t.PersNr, t.VertragVon", record => new ts_DataPersContract(connection, record), where.Values));
        }
    }
}
