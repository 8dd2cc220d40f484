using System.Collections.Generic;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>A view that previews a report: a TsDocumentPreviewView showing a new report of the type ReportType names.</summary>
    public class TsDocumentPreviewViewConfiguration : ViewConfiguration
    {
        /// <summary>The PropertyBag value that names the report type.</summary>
        public const string ReportTypeProperty = "reporttype";

        public TsDocumentPreviewViewConfiguration()
        {
            ImplementingType = typeof(TsDocumentPreviewView).AssemblyQualifiedName;
            PropertyBag = new Dictionary<string, object>();
        }

        /// <summary>The report (a TSDocumentReportBase, assembly-qualified) the preview shows.</summary>
        public string ReportType
        {
            get
            {
                object value;
                return PropertyBag.TryGetValue(ReportTypeProperty, out value) ? (string)value : null;
            }
            set { PropertyBag[ReportTypeProperty] = value; }
        }
    }
}
