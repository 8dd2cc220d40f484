using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.C1Preview;
using C1.Win.C1Preview;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework.Forms.C1DocumentRenderer;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>
    /// The preview of a report (a TSDocumentReportBase): its settings control above (a pane of a fixed width left), "Show" builds the report's
    /// document after its filter (CreateFilter) and shows it in the print preview (a report's own PrintDocument as it is). The report is the PropertyBag's
    /// "report", or a new one of the type "reporttype" names (TsDocumentPreviewViewConfiguration.ReportType); an artistic
    /// report (ITSDocumentArtisticReport) is shown chosen in the artistic report selection;
    /// "mailfunction" is what mails a document of the preview (saved as PDF); "pdf", "word" and "odt" tell which
    /// formats the preview saves in (PDF unless "pdf" is false, Word and ODT when true).
    /// </summary>
    public class TsDocumentPreviewView : ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>Mails the document the preview saved.</summary>
        public delegate void MailDocument(object sender, MaildocumentEventArgs e);

        /// <summary>A document of a preview to be mailed: the file it was saved to.</summary>
        public class MaildocumentEventArgs : EventArgs
        {
            public MaildocumentEventArgs(string path)
            {
                Path = path;
            }

            public string Path { get; private set; }
        }

        /// <summary>Names no preview, so each report handed to the preview opens in a view of its own.</summary>
        public class ViewNameGenerator : IViewNameGenerator
        {
            public string GetViewName(IViewConfiguration viewConfiguration)
            {
                return null;
            }
        }

        private readonly C1PrintPreviewControl m_preview = new C1PrintPreviewControl { Dock = DockStyle.Fill };
        private readonly Panel m_settingsPanel = new Panel { Dock = DockStyle.Top, AutoSize = true };
        private readonly Button m_showButton = new Button { Text = "Show", Dock = DockStyle.Top };
        private TSDocumentReportBase m_report;
        private MailDocument m_mailDocument;
        /// <summary>The report's document shown; null before "Show".</summary>
        private Framework.Document.TsDocument m_reportDocument;

        public TsDocumentPreviewView()
        {
            Controls.Add(m_preview);
            Controls.Add(m_showButton);
            Controls.Add(m_settingsPanel);
            m_showButton.Click += (sender, e) => ShowDocument();
            ViewClosing += (sender, e) =>
            {
                if (m_report != null)
                    m_report.BeforePreviewClosing(e);
            };
        }

        /// <summary>The report shown.</summary>
        public TSDocumentReportBase Report
        {
            get { return m_report; }
        }

        /// <summary>The document shown (a C1PrintDocument); null before "Show".</summary>
        public C1PrintDocument Document
        {
            get { return m_preview.Document as C1PrintDocument; }
        }

        public void Configure(IViewConfiguration configuration)
        {
            IDictionary<string, object> properties = configuration.PropertyBag;
            object value;
            if (properties.TryGetValue("report", out value))
                m_report = (TSDocumentReportBase)value;
            else if (properties.TryGetValue(TsDocumentPreviewViewConfiguration.ReportTypeProperty, out value))
                m_report = (TSDocumentReportBase)Dependency.Resolve(Type.GetType((string)value, true));
            if (m_report == null)
                return;
            m_mailDocument = properties.TryGetValue("mailfunction", out value) ? (MailDocument)value : null;
            if (m_mailDocument != null)
                AddFileButton("Mail", MailShownDocument);
            if (properties.TryGetValue("pdf", out value) && !(bool)value)
                m_preview.ToolBars.File.Save.Visible = false;
            if (properties.TryGetValue("word", out value) && (bool)value)
                AddFileButton("Word", () => SaveReport(Framework.Tools.ts_FileTools.FileFormat.Word));
            if (properties.TryGetValue("odt", out value) && (bool)value)
                AddFileButton("ODT", () => SaveReport(Framework.Tools.ts_FileTools.FileFormat.ODT));
            if (m_report is ITSDocumentArtisticReport)
            {
                // An artistic report is shown within the artistic report selection (period, season), chosen there.
                var selection = new TSDocumentArtisticReportSelection();
                selection.Select(m_report.GetType());
                m_report = selection;
            }
            Caption = m_report.Caption;
            if (m_report.SettingsControl != null)
            {
                m_report.SettingsControl.Dock = DockStyle.Top;
                // A settings pane of a fixed width (the dradaNix print's, 310 px and at least 620 px tall) stands left of the preview, scrolling; the others above it.
                if (m_report.SettingsControl.MaximumSize.Width > 0)
                {
                    m_settingsPanel.AutoSize = false;
                    m_settingsPanel.AutoScroll = true;
                    m_settingsPanel.Dock = DockStyle.Left;
                    m_settingsPanel.Width = m_report.SettingsControl.MaximumSize.Width + SystemInformation.VerticalScrollBarWidth;
                }
                m_settingsPanel.Controls.Add(m_report.SettingsControl);
            }
            m_report.PreviewShown();
            if (m_report.LoadReportWhenDisplayed)
                ShowDocument();
        }

        private void AddFileButton(string text, Action click)
        {
            var button = new ToolStripButton(text) { Name = text };
            button.Click += (sender, e) => click();
            m_preview.ToolBars.File.ToolStrip.Items.Add(button);
        }

        /// <summary>Saves the document shown as PDF in a file of its own and hands it to the mail function.</summary>
        private void MailShownDocument()
        {
            if (Document == null)
                return;
            string path = System.IO.Path.GetTempFileName() + ".pdf";
            Document.Export(path, C1.C1Preview.Export.ExportProviders.PdfExportProvider, OutputRange.All, false);
            m_mailDocument(this, new MaildocumentEventArgs(path));
        }

        /// <summary>Saves the report's document shown in the format where the user chooses.</summary>
        private void SaveReport(Framework.Tools.ts_FileTools.FileFormat fileFormat)
        {
            if (m_reportDocument == null)
                return;
            Dependency.Resolve<Core.Documents.IDocumentOutputService>().SaveDocument(fileFormat, m_report.Caption, m_reportDocument, true, this);
        }

        /// <summary>Builds the report's document after its settings and shows it; false (with the reason shown) when the settings do not do, or when the report gives no document.</summary>
        public bool ShowDocument()
        {
            string message;
            if (!m_report.CreateFilter(out message))
            {
                if (!string.IsNullOrEmpty(message))
                    Dependency.Resolve<IMessageService>().ShowWarning(message);
                return false;
            }
            // A report that builds a C1PrintDocument itself (the persons reports) is shown as it is.
            m_reportDocument = null;
            if (m_report.PrintDocument != null)
            {
                m_preview.Document = m_report.PrintDocument;
                return true;
            }
            // A report with nothing to show gives no document (e.g. a roster without departments or layout).
            m_reportDocument = m_report.GetDocument();
            if (m_reportDocument == null)
                return false;
            var document = new C1PrintDocument();
            m_reportDocument.RenderDocument(new C1RendererFactory(document));
            m_preview.Document = document;
            return true;
        }
    }
}
