/*
 * Fills itself with the subdivision rows once, at construction. The one-argument constructor
 * forwards true, so archived subdivisions are kept.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The subdivisions of the stage yearbook, with or without the archived ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataBuehnenJahrbuchSubdivision_C")]
    public class ts_DataBuehnenJahrbuchSubdivision_C : List<ts_DataBuehnenJahrbuchSubdivision>
    {
        public ts_DataBuehnenJahrbuchSubdivision_C(TsDBA connection)
            : this(connection, true)
        {
        }

        public ts_DataBuehnenJahrbuchSubdivision_C(TsDBA connection, bool showArchived)
        {
            SqlWhere where = new SqlWhere();
            // A false flag adds Archiv = false to the filter. The filter's text is appended to
            // SelectSql and its values are passed as parameters; there is no ORDER BY, so the
            // database decides the order.
            if (!showArchived)
            {
                where.Add("t.Archiv = {0}", false);
            }
            AddRange(connection.Load(ts_DataBuehnenJahrbuchSubdivision.SelectSql + where, record => new ts_DataBuehnenJahrbuchSubdivision(connection, record), where.Values));
        }
    }
}
