using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The templates of a kind of document, ordered by description.</summary>
    public class ts_DataTemplate_C : List<ts_DataTemplate>
    {
        public ts_DataTemplate_C(TsDBA connection, tsReportType reportType)
        {
            AddRange(connection.Load(ts_DataTemplate.SelectSql + " WHERE t.ReportType = @p0 ORDER BY t.Description",
                record => new ts_DataTemplate(connection, record), (int)reportType));
        }

        /// <summary>The template with the key; null when there is none.</summary>
        public static ts_DataTemplate GetTemplate(TsDBA connection, int templateId)
        {
            return connection.Load(ts_DataTemplate.SelectSql + " WHERE t.TemplateId = @p0", record => new ts_DataTemplate(connection, record), templateId).FirstOrDefault();
        }
    }
}
