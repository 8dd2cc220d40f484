// Stand-in for C1.Win.C1Preview.C1PrintPreviewControl (ComponentOne, not served): a toolbar (save as
// PDF, print, page navigation with the number of the page shown, zoom) above the preview pane, which shows the document's pages.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.C1Preview;

namespace C1.Win.C1Preview
{
    public class C1PrintPreviewControl : Panel, ISupportInitialize
    {
        private int m_printPage;

        public C1PrintPreviewControl()
        {
            ToolBars = new PreviewToolBars();
            PreviewPane = new C1PreviewPane { Dock = DockStyle.Fill };
            // These views are created but never added to Controls, so they never appear, unlike
            // C1Preview's outline, thumbnail and text-search panels.
            PreviewOutlineView = new TreeView { Visible = false };
            PreviewThumbnailView = new PreviewThumbnailView { Visible = false };
            PreviewTextSearchPanel = new Panel { Visible = false };
            TopToolStripPanel = new TransparentToolStripPanel { Dock = DockStyle.Top, Height = 25 };
            TopToolStripPanel.Join(ToolBars.Zoom.ToolStrip);
            TopToolStripPanel.Join(ToolBars.Navigation.ToolStrip);
            TopToolStripPanel.Join(ToolBars.File.ToolStrip);
            Controls.Add(PreviewPane);
            Controls.Add(TopToolStripPanel);
            ToolBars.File.Save.Click += (sender, e) => SaveAsPdf();
            ToolBars.File.Print.Click += (sender, e) => Print();
            ToolBars.File.Open.Visible = false;
            ToolBars.File.PageSetup.Visible = false;
            ToolBars.File.Reflow.Visible = false;
            ToolBars.Navigation.HistoryPrev.Visible = false;
            ToolBars.Navigation.HistoryNext.Visible = false;
            ToolBars.Navigation.GoFirst.Click += (sender, e) => GoTo(1);
            ToolBars.Navigation.GoPrev.Click += (sender, e) => GoTo(PreviewPane.StartPageIndex - 1);
            ToolBars.Navigation.GoNext.Click += (sender, e) => GoTo(PreviewPane.StartPageIndex + 1);
            ToolBars.Navigation.GoLast.Click += (sender, e) => GoTo(PreviewPane.PageCount);
            ToolBars.Zoom.ZoomIn.Click += (sender, e) => PreviewPane.ZoomFactor *= 1.25f;
            ToolBars.Zoom.ZoomOut.Click += (sender, e) => PreviewPane.ZoomFactor /= 1.25f;
            ToolBars.Zoom.ZoomInTool.Click += (sender, e) => PreviewPane.ZoomFactor *= 1.25f;
            ToolBars.Zoom.ZoomOutTool.Click += (sender, e) => PreviewPane.ZoomFactor /= 1.25f;
            PreviewPane.DocumentChanged += (sender, e) => ToolBars.Navigation.LblOfPages.Text = "/ " + PreviewPane.PageCount;
            PreviewPane.DocumentChanged += (sender, e) => ShowPageNo();
            PreviewPane.Scroll += (sender, e) => ShowPageNo();
        }

        public PreviewToolBars ToolBars { get; private set; }
        public ToolStripPanel TopToolStripPanel { get; private set; }
        public C1PreviewPane PreviewPane { get; private set; }
        public TreeView PreviewOutlineView { get; private set; }
        public PreviewThumbnailView PreviewThumbnailView { get; private set; }
        public Panel PreviewTextSearchPanel { get; private set; }
        /// <summary>
        /// These flags are stored but never read, so the toolbar stays as the constructor sets it
        /// up, unlike C1Preview, where they decide which preview actions are offered.
        /// </summary>
        public C1PreviewActionFlags AvailablePreviewActions { get; set; }
        public ImageSetEnum ImageSet { get; set; }
        /// <summary>
        /// NavigationPanelVisible and StatusBarVisible are only stored, since this control has no
        /// navigation panel or status bar, unlike C1Preview's, which shows or hides them by these
        /// values.
        /// </summary>
        public bool NavigationPanelVisible { get; set; }
        public bool StatusBarVisible { get; set; }

        /// <summary>The document shown (a C1PrintDocument).</summary>
        public object Document
        {
            get { return PreviewPane.Document; }
            set { PreviewPane.Document = value; }
        }

        private void GoTo(int pageNo)
        {
            PreviewPane.GoToPage(pageNo);
            ShowPageNo();
        }

        private void ShowPageNo()
        {
            ToolBars.Navigation.PageNo.Text = PreviewPane.StartPageIndex.ToString();
        }

        /// <summary>
        /// Saving offers only PDF here, whereas the C1Preview control's save also offers its other
        /// formats.
        /// </summary>
        private void SaveAsPdf()
        {
            C1PrintDocument document = Document as C1PrintDocument;
            if (document == null)
            {
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", DefaultExt = "pdf" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    document.Export(dialog.FileName, global::C1.C1Preview.Export.ExportProviders.PdfExportProvider, OutputRange.All, false);
                }
            }
        }

        private void Print()
        {
            C1PrintDocument document = Document as C1PrintDocument;
            if (document == null || document.Pages.Count == 0)
            {
                return;
            }
            using (PrintDocument printDocument = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = printDocument, UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                m_printPage = 0;
                printDocument.DefaultPageSettings.Landscape = document.PageLayout.PageSettings.Landscape;
                printDocument.PrintPage += (sender, e) =>
                {
                    PageText.Draw(e.Graphics, document.Pages[m_printPage], document.PageLayout.PageSettings.Bounds(100), 100, document.Style.Font ?? Font, document.Pages.Count);
                    e.HasMorePages = ++m_printPage < document.Pages.Count;
                };
                printDocument.Print();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// A tool strip panel that may be transparent, as callers set it (Mono refuses it by default), and
        /// that lays its tool strips out one beside the other, the one joined last first (Mono's leaves them one over the other).
        /// </summary>
        private class TransparentToolStripPanel : ToolStripPanel
        {
            public TransparentToolStripPanel()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            }

            protected override void OnLayout(LayoutEventArgs e)
            {
                base.OnLayout(e);
                int x = 0;
                for (int i = Controls.Count - 1; i >= 0; i--)
                {
                    Controls[i].Location = new Point(x, 0);
                    x += Controls[i].Visible ? Controls[i].Width : 0;
                }
            }
        }
    }
}
