using System.Collections.Generic;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>All document templates, by name.</summary>
    public class ts_DataTemplate_C : List<ts_DataTemplate>
    {
        public ts_DataTemplate_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataTemplate.SelectSql + " ORDER BY t.Name", record => new ts_DataTemplate(connection, record)));
        }
    }
}
