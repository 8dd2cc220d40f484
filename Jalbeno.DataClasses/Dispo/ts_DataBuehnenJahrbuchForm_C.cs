/*
 * Loads the yearbook form rows into the list itself. The constructor builds an optional filter and
 * appends every row the query returns, so the list is filled once, at construction.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The forms of the stage yearbook, with or without the archived ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataBuehnenJahrbuchForm_C")]
    public class ts_DataBuehnenJahrbuchForm_C : List<ts_DataBuehnenJahrbuchForm>
    {
        public ts_DataBuehnenJahrbuchForm_C(TsDBA connection)
            : this(connection, true)
        {
        }

        public ts_DataBuehnenJahrbuchForm_C(TsDBA connection, bool showArchived)
        {
            SqlWhere where = new SqlWhere();
            // A condition is added only when archived rows are unwanted. Otherwise no condition is
            // added, and every form row is loaded in the order the database returns.
            if (!showArchived)
            {
                where.Add("t.Archiv = {0}", false);
            }
            AddRange(connection.Load(ts_DataBuehnenJahrbuchForm.SelectSql + where, record => new ts_DataBuehnenJahrbuchForm(connection, record), where.Values));
        }
    }
}
