/*
 * Loads the yearbook departments with one query; the archived ones are included by default.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The departments of the stage yearbook, with or without the archived ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataBuehnenJahrbuchDepartment_C")]
    public class ts_DataBuehnenJahrbuchDepartment_C : List<ts_DataBuehnenJahrbuchDepartment>
    {
        /// <summary>
        /// Without the flag, archived departments are included.
        /// </summary>
        public ts_DataBuehnenJahrbuchDepartment_C(TsDBA connection)
            : this(connection, true)
        {
        }

        public ts_DataBuehnenJahrbuchDepartment_C(TsDBA connection, bool showArchived)
        {
            SqlWhere where = new SqlWhere();
            // A condition on Archiv is added only when archived departments are hidden. There is
            // no ORDER BY, so Sort is not applied here.
            if (!showArchived)
            {
                where.Add("t.Archiv = {0}", false);
            }
            AddRange(connection.Load(ts_DataBuehnenJahrbuchDepartment.SelectSql + where, record => new ts_DataBuehnenJahrbuchDepartment(connection, record), where.Values));
        }
    }
}
