/*
 * Builds a C1PrintDocument with fixed page margins and lets callers set a bold page header, a
 * timestamped footer and a "no data" notice on that same document. The constructor applies the
 * layout first, so every later call works on a document that already has its page settings. Header
 * and footer are assigned to the current page layout, so calling either method again replaces the
 * earlier text instead of adding to it.
 */
using System;
using System.Drawing.Printing;
using C1.C1Preview;
using Jalbeno.DataClasses;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Rapport
{
    public class C1Helper
    {
        private C1PrintDocument m_c1PrintDocument;

        /// <summary>
        /// The layout is applied only to the document created here; a document assigned later
        /// through Document keeps its own page settings.
        /// </summary>
        public C1Helper(PaperKind paperkind, bool landscape)
        {
            m_c1PrintDocument = new C1PrintDocument();
            MakeLayout(paperkind, landscape);
        }

        /// <summary>
        /// Defaults to A4 in portrait orientation.
        /// </summary>
        public C1Helper() : this(PaperKind.A4, false)
        {
        }

        private void MakeLayout(PaperKind paperkind, bool landscape)
        {
            var pLayoutPortrait = new PageLayout
            {
                PageSettings = new C1PageSettings
                {
                    TopMargin = new Unit("15mm"),
                    BottomMargin = new Unit("12mm"),
                    LeftMargin = new Unit("12mm"),
                    RightMargin = new Unit("12mm"),
                    PaperKind = paperkind,
                    Landscape = landscape
                }
            };
            // Setting it as the default layout makes every page use these margins and paper
            // settings unless a different layout is assigned.
            m_c1PrintDocument.PageLayouts.Default = pLayoutPortrait;
        }

        public C1PrintDocument Document
        {
            get { return m_c1PrintDocument; }
            // Replacing the document redirects all later header, footer and no-data calls to the
            // new instance.
            set { m_c1PrintDocument = value; }
        }

        public C1PrintDocument MakeNoDataReport(string headerText)
        {
            RenderText text = null;
            text = new RenderText {Text = Resources.C1Helper_NoDataForText + headerText};
            text.Style.FontBold = true;
            // The page break makes anything added after this notice start on a new page.
            text.BreakAfter = BreakEnum.Page;
            // The text is appended to the body, so calling this twice adds two notices.
            m_c1PrintDocument.Body.Children.Add(text);
            return m_c1PrintDocument;
        }

        public void AddPageHeader(string headerText)
        {
            var renderTextHeader = new RenderText(headerText);
            renderTextHeader.Style.FontSize = 12;
            renderTextHeader.Style.FontBold = true;
            m_c1PrintDocument.PageLayout.PageHeader = renderTextHeader;
            m_c1PrintDocument.PageLayout.PageHeader.Style.TextAlignHorz = AlignHorzEnum.Left;
        }

        public void AddPageFooter()
        {
            // The "g" format gives the short date and time in the current culture, taken once when
            // this method runs, so every page shows the same time.
            var renderTextFooter = new RenderText(Resources.C1Helper_PageFooterState + DateTime.Now.ToString("g")); //Datum + Zeit
            renderTextFooter.Style.FontSize = 8;
            renderTextFooter.Style.FontBold = false;
            m_c1PrintDocument.PageLayout.PageFooter = renderTextFooter;

            m_c1PrintDocument.PageLayout.PageFooter.Style.TextAlignHorz = AlignHorzEnum.Right;
            m_c1PrintDocument.PageLayout.PageFooter.Style.Spacing.Top = "0.0cm";
            // The top border draws a rule that separates the footer from the page body.
            m_c1PrintDocument.PageLayout.PageFooter.Style.Borders.Top = LineDef.Default;
        }
    }
}
