using System.Linq;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses
{
    public partial class ts_DataCostUnit
    {
        /// <summary>The production the cost unit books for; null when none.</summary>
        public ts_DataStueck Production
        {
            get { return ProductionId == null ? null : Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", record => new ts_DataStueck(Connection, record), ProductionId.Value).FirstOrDefault(); }
        }
    }
}
