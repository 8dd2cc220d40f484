/*
 * Fills itself with the function rows at construction. The one-argument constructor passes true,
 * so archived functions are loaded too.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The functions of the stage yearbook, with or without the archived ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataBuehnenJahrbuchFunction_C")]
    public class ts_DataBuehnenJahrbuchFunction_C : List<ts_DataBuehnenJahrbuchFunction>
    {
        public ts_DataBuehnenJahrbuchFunction_C(TsDBA connection)
            : this(connection, true)
        {
        }

        public ts_DataBuehnenJahrbuchFunction_C(TsDBA connection, bool showArchived)
        {
            SqlWhere where = new SqlWhere();
            // A false flag adds the single condition Archiv = false. Its value goes into
            // where.Values, which become the query's parameters.
            if (!showArchived)
            {
                where.Add("t.Archiv = {0}", false);
            }
            AddRange(connection.Load(ts_DataBuehnenJahrbuchFunction.SelectSql + where, record => new ts_DataBuehnenJahrbuchFunction(connection, record), where.Values));
        }
    }
}
