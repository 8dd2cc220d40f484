using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>The groups, all or only the active ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataGroup_C")]
    public class ts_DataGroup_C : List<ts_DataGroup>
    {
        public ts_DataGroup_C(TsDBA connection)
            : this(connection, false)
        {
        }

        /// <summary>The group contacts released to all are released to: the first group whose data is published.</summary>
        public static ts_DataGroup PublicGroup
        {
            get { return Global.ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(Global.ts_BasicData.Group).FirstOrDefault(g => g.Publish); }
        }

        /// <summary>The groups of the names; null for no names.</summary>
        public static List<ts_DataGroup> GetGroupsByNames(List<string> names)
        {
            return names == null || names.Count == 0 ? null : Dispo.TreeViewHelper.GetGroupsByNames(names);
        }

        public ts_DataGroup_C(TsDBA connection, bool activeOnly)
        {
            SqlWhere where = new SqlWhere();
            if (activeOnly)
            {
                where.Add("t.Aktiv = {0}", true);
            }
            AddRange(connection.Load(ts_DataGroup.SelectSql + where + " ORDER BY t.Name", record => new ts_DataGroup(connection, record), where.Values));
        }
    }
}
