using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataStueck_C
    {
        /// <summary>Reads the costs of all productions with one query; their Costs keep them.</summary>
        public void LoadCosts()
        {
            if (Count == 0)
                return;
            TsDBA connection = this[0].Connection;
            SqlWhere where = new SqlWhere().AddIn("t.SNr", this.Select(p => p.SNr));
            var costs = connection.Load(ts_DataCostProduction.SelectSql + where, record => new ts_DataCostProduction(connection, record), where.Values).ToLookup(c => c.SNr);
            foreach (ts_DataStueck production in this)
                production.SetCosts(costs[production.SNr].ToList());
        }

        /// <summary>Reads the seasons of the productions (each keeps them).</summary>
        public void LoadSeasons()
        {
            foreach (ts_DataStueck production in this)
                production.Seasons.ToList();
        }
    }
}
