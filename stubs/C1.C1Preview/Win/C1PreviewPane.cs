// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the pane that shows the pages of the
// document one below the other (each as its texts on a white sheet of the page's size), zoomed, scrolled to a page.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.C1Preview;

namespace C1.Win.C1Preview
{
    public class C1PreviewPane : ScrollableControl, ISupportInitialize
    {
        private const int Gap = 10;
        private object m_document;
        private float m_zoom = 1f;

        public C1PreviewPane()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
            CompatibilityOptions = new PreviewCompatibilityOptions();
        }

        public PreviewCompatibilityOptions CompatibilityOptions { get; private set; }
        public bool IntegrateExternalTools { get; set; }
        /// <summary>
        /// IntegrateExternalTools and ShowRulers are stored but never read, so no rulers are drawn,
        /// unlike C1Preview's pane, which shows rulers when asked.
        /// </summary>
        public int ShowRulers { get; set; }

        public event EventHandler DocumentChanged;

        public object Document
        {
            get { return m_document; }
            set
            {
                m_document = value;
                C1PrintDocument document = value as C1PrintDocument;
                if (document != null && document.Pages.Count == 0)
                {
                    document.Generate();
                }
                UpdateScrollSize();
                if (DocumentChanged != null)
                {
                    DocumentChanged(this, EventArgs.Empty);
                }
            }
        }

        public float ZoomFactor
        {
            get { return m_zoom; }
            set
            {
                m_zoom = Math.Max(0.1f, Math.Min(value, 8f));
                UpdateScrollSize();
            }
        }

        public int PageCount
        {
            get { return Pages == null ? 0 : Pages.Count; }
        }

        private System.Collections.ObjectModel.ReadOnlyCollection<Page> Pages
        {
            get
            {
                C1PrintDocument document = m_document as C1PrintDocument;
                return document == null ? null : document.Pages;
            }
        }

        /// <summary>The page settings of the document (A4 without one).</summary>
        private C1PageSettings PageSettings
        {
            get { return m_document is C1PrintDocument ? ((C1PrintDocument)m_document).PageLayout.PageSettings : new C1PageSettings(); }
        }

        /// <summary>The size of a sheet (the document's page at 96 dpi) in the zoom.</summary>
        private Size SheetSize
        {
            get { return new Size((int)(PageSettings.Width.Points * 96 / 72 * m_zoom), (int)(PageSettings.Height.Points * 96 / 72 * m_zoom)); }
        }

        /// <summary>The page shown at the top of the pane, counted from 1.</summary>
        public int StartPageIndex
        {
            get { return PageCount == 0 ? 0 : Math.Min(-AutoScrollPosition.Y / (SheetSize.Height + Gap), PageCount - 1) + 1; }
        }

        public void GoToPage(int pageNo)
        {
            pageNo = Math.Max(1, Math.Min(pageNo, PageCount));
            AutoScrollPosition = new Point(-AutoScrollPosition.X, (pageNo - 1) * (SheetSize.Height + Gap));
            Invalidate();
        }

        private void UpdateScrollSize()
        {
            AutoScrollMinSize = new Size(SheetSize.Width + 2 * Gap, PageCount * (SheetSize.Height + Gap) + Gap);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Pages == null)
            {
                return;
            }
            Font defaultFont = ((C1PrintDocument)m_document).Style.Font ?? Font;
            for (int i = 0; i < Pages.Count; i++)
            {
                Rectangle sheet = new Rectangle(Gap + AutoScrollPosition.X, Gap + i * (SheetSize.Height + Gap) + AutoScrollPosition.Y, SheetSize.Width, SheetSize.Height);
                if (!sheet.IntersectsWith(e.ClipRectangle))
                {
                    continue;
                }
                e.Graphics.FillRectangle(Brushes.White, sheet);
                e.Graphics.DrawRectangle(Pens.Black, sheet);
                System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
                e.Graphics.TranslateTransform(sheet.X, sheet.Y);
                e.Graphics.ScaleTransform(m_zoom, m_zoom);
                PageText.Draw(e.Graphics, Pages[i], PageSettings.Bounds(96), 96, defaultFont, Pages.Count);
                e.Graphics.Restore(state);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
