using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The repertoire entries a repertoire filter selects.</summary>
    public class ts_DataBesRepertoire_C : List<ts_DataBesRepertoire>
    {
        public ts_DataBesRepertoire_C(TsDBA connection, RepertoireFilter filter)
        {
            SqlWhere where = new SqlWhere();
            if (filter.Production != null)
            {
                where.Add("t.Snr = {0}", filter.Production.SNr);
            }
            if (filter.Person != null)
            {
                where.Add("t.PersNr = {0}", filter.Person.PersNr);
            }
            AddRange(connection.Load(ts_DataBesRepertoire.SelectSql + where + " ORDER BY t.BesRepertoireID", record => new ts_DataBesRepertoire(connection, record), where.Values));
        }
    }
}
