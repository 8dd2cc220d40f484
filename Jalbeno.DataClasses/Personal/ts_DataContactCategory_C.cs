/*
 * Loads contact categories sorted by name, either all of them or, when asked, only the main ones.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The contact categories, all or only the main ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataContactCategory_C")]
    public class ts_DataContactCategory_C : List<ts_DataContactCategory>
    {
        /// <summary>
        /// The one-argument form loads all categories.
        /// </summary>
        public ts_DataContactCategory_C(TsDBA connection)
            : this(connection, false)
        {
        }

        public ts_DataContactCategory_C(TsDBA connection, bool onlyMain)
        {
            SqlWhere where = new SqlWhere();
            // With onlyMain false no condition is added; with true, the {0} placeholder becomes a
            // parameter holding true, which is passed on through where.Values.
            if (onlyMain)
            {
                where.Add("t.IsMain = {0}", true);
            }
            AddRange(connection.Load(ts_DataContactCategory.SelectSql + where + " ORDER BY t.ContactCategoryName", record => new ts_DataContactCategory(connection, record), where.Values));
        }
    }
}
