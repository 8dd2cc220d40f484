using System.Windows.Forms;
using Jalbeno.Framework.Document;

namespace Jalbeno.Core
{
    /// <summary>A report the program shows as a TsDocument: its caption and the document it builds.</summary>
    public abstract class TSDocumentReportBase
    {
        public abstract string Caption { get; }

        /// <summary>Whether the document is built as soon as the report is shown (rather than on request).</summary>
        public virtual bool LoadReportWhenDisplayed
        {
            get { return false; }
        }

        /// <summary>Builds the document of the report.</summary>
        public TsDocument GetDocument()
        {
            return CreateDocument();
        }

        /// <summary>The control of the report's settings; null when it has none.</summary>
        public virtual Control SettingsControl
        {
            get { return null; }
        }

        /// <summary>Takes over the settings before the document is built; false (with a message) when they do not allow it.</summary>
        public virtual bool CreateFilter(out string msg)
        {
            msg = string.Empty;
            return true;
        }

        protected abstract TsDocument CreateDocument();
    }
}
