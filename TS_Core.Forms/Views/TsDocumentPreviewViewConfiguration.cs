using System.Collections.Generic;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>A view previewing the document of a report: the report's type (assembly-qualified) is handed to the view as "reportType".</summary>
    public class TsDocumentPreviewViewConfiguration : ViewConfiguration
    {
        public TsDocumentPreviewViewConfiguration()
        {
            ImplementingType = typeof(TsDocumentPreviewView).AssemblyQualifiedName;
            PropertyBag = new Dictionary<string, object>();
        }

        /// <summary>The report the view shows (assembly-qualified type name).</summary>
        public string ReportType
        {
            get { return PropertyBag.TryGetValue("reportType", out object type) ? type as string : null; }
            set { PropertyBag["reportType"] = value; }
        }
    }
}
