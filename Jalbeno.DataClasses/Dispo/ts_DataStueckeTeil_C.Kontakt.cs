using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataStueckeTeil_C
    {
        /// <summary>The parts of the productions (asParent) or the links in which they are parts; a production without parts gives a link to itself.</summary>
        public ts_DataStueckeTeil_C(TsDBA connection, IEnumerable<ts_DataStueck> productions, bool asParent)
        {
            List<ts_DataStueck> list = productions.Where(p => p != null).ToList();
            SqlWhere where = new SqlWhere().AddIn(asParent ? "t.ParentProductionId" : "t.ChildProductionId", list.Select(s => (object)s.SNr));
            AddRange(connection.Load(ts_DataStueckeTeil.SelectSql + where + " ORDER BY t.ParentProductionId, t.Sort", r => new ts_DataStueckeTeil(connection, r), where.Values));
            foreach (ts_DataStueck production in list.Where(p => !this.Any(t => (asParent ? t.ParentProductionId : t.ChildProductionId) == p.SNr)))
                Add(new ts_DataStueckeTeil(connection, production));
        }
    }
}
