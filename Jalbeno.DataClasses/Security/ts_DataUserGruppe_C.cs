using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>The rows of the table UserGruppe for the given users and roles, with their groups (the cached instances).</summary>
    public class ts_DataUserGruppe_C : List<ts_DataUserGruppe>
    {
        public ts_DataUserGruppe_C(TsDBA connection, IEnumerable<string> userNames) : this(connection, new SqlWhere().AddIn("t.UserName", userNames))
        {
        }

        /// <summary>The rows of all users and roles (the basic cache's kind ts_DataUserGruppe).</summary>
        public ts_DataUserGruppe_C(TsDBA connection) : this(connection, new SqlWhere())
        {
        }

        private ts_DataUserGruppe_C(TsDBA connection, SqlWhere where)
        {
            Dictionary<int, ts_DataGroup> groups = ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).ToDictionary(g => g.GruppeID);
            AddRange(connection.Load(ts_DataUserGruppe.SelectSql + where + " ORDER BY t.UserGruppeID", record =>
            {
                ts_DataGroup group;
                groups.TryGetValue(ts_DataClass.Field<int>(record, 2), out group);
                return new ts_DataUserGruppe(connection, record, group);
            }, where.Values));
        }
    }
}
