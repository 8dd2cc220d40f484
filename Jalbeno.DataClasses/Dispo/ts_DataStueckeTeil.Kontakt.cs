using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataStueckeTeil
    {
        /// <summary>The link of a production without parts to itself.</summary>
        internal ts_DataStueckeTeil(TsDBA connection, ts_DataStueck production) : base(connection)
        {
            ParentProductionId = production.SNr;
            ChildProductionId = production.SNr;
        }

        /// <summary>The production the part belongs to.</summary>
        public ts_DataStueck ParentProduction
        {
            get { return Connection.Load(ts_DataStueck.SelectSql + " WHERE t.SNr = @p0", r => new ts_DataStueck(Connection, r), ParentProductionId).FirstOrDefault(); }
        }
    }
}
