using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.Framework;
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

        /// <summary>The control that edits the report's settings; null when it has none.</summary>
        public virtual Control SettingsControl
        {
            get { return null; }
        }

        /// <summary>Takes the settings as the filter of the document; false (with the reason) when they do not do.</summary>
        public virtual bool CreateFilter(out string msg)
        {
            msg = string.Empty;
            return true;
        }

        /// <summary>Builds the document of the report.</summary>
        public TsDocument GetDocument()
        {
            return CreateDocument();
        }

        protected abstract TsDocument CreateDocument();

        /// <summary>The document of a report that builds a C1PrintDocument itself (after CreateFilter), which the preview shows instead of a TsDocument; null for none.</summary>
        public virtual C1.C1Preview.C1PrintDocument PrintDocument
        {
            get { return null; }
        }

        /// <summary>The image the report is shown with; null for none.</summary>
        public virtual Image IconImage
        {
            get { return null; }
        }

        /// <summary>Raised while the document is built (percent and what is done).</summary>
        public event StatusChangedEventHandler ProgressChanged;

        protected void OnProgressChanged(int percent, string statusInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new StatusChangedEventArgs(statusInfo, percent, null));
            }
        }

        /// <summary>Called by the preview once it shows the report.</summary>
        public void PreviewShown()
        {
            OnPreviewShown();
        }

        /// <summary>Called by the preview before it closes; the report may cancel the closing.</summary>
        public void BeforePreviewClosing(CancelEventArgs e)
        {
            OnBeforePreviewClosing(e);
        }

        protected virtual void OnPreviewShown()
        {
        }

        protected virtual void OnBeforePreviewClosing(CancelEventArgs e)
        {
        }
    }
}
