/*
 * Hands out C1-based element renderers that all write into the one C1PrintDocument given to the
 * constructor, and applies a TsDocument's page settings to it. GetRenderer creates each renderer
 * on first request and returns the same instance afterwards, so all of them share the document.
 * Templates and empty-paragraph removal are reported as unsupported.
 */
namespace Jalbeno.Framework.Forms.C1DocumentRenderer {
    #region Using Directives

    using System;

    using Jalbeno.Framework.Document;
    using C1.C1Preview;
    #endregion

    /// <summary>
    /// Factory-Klasse der Renderer für die Dokumente
    /// </summary>
    public class C1RendererFactory : IRendererFactory {

        #region Fields (6) 

        /// <summary>
        /// Shared target of PageSetup and of every renderer created here.
        /// </summary>
        private C1PrintDocument m_c1PrintDocument;
        private C1TableElementRenderer m_c1TableRenderer;
        private C1TextElementRenderer m_c1TextRenderer;
        private C1FooterElementRenderer m_c1FooterRenderer;
        private C1PageBreakeElementRenderer m_c1PageBreakeElementRenderer;
        private C1HeaderElementRenderer m_c1HeaderRenderer;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Konstruktor der die Factory erzeugt.
        /// </summary>
        /// <param name="doc">Instanz der PrintDocument Klasse zur Erstellung der Dokumente</param>
        public C1RendererFactory(C1PrintDocument doc) {
            m_c1PrintDocument = doc;
        }

        #endregion Constructors 

        #region IRendererFactory Members (6) 

        public void PageSetup(TsDocument doc) {
            // Margins are read as millimetres, so a Bottom of 20 becomes a 20 mm bottom margin.
            // Orientation and paper kind are copied unchanged.
            m_c1PrintDocument.PageLayout.PageSettings.BottomMargin = new Unit(doc.PageMargins.Bottom, UnitTypeEnum.Millimeter);
            m_c1PrintDocument.PageLayout.PageSettings.TopMargin = new Unit(doc.PageMargins.Top, UnitTypeEnum.Millimeter);
            m_c1PrintDocument.PageLayout.PageSettings.RightMargin = new Unit(doc.PageMargins.Right, UnitTypeEnum.Millimeter);
            m_c1PrintDocument.PageLayout.PageSettings.LeftMargin = new Unit(doc.PageMargins.Left, UnitTypeEnum.Millimeter);
            m_c1PrintDocument.PageLayout.PageSettings.Landscape = doc.Landscape;
            m_c1PrintDocument.PageLayout.PageSettings.PaperKind = doc.PaperKind;
        }

        /// <summary>
        /// Liefert den Renderer für den angeforderten Typ.
        /// </summary>
        /// <param name="rendererType">Der gewünschte Typ des Renderes</param>
        /// <returns>Der gewünschte Renderer wenn vorhanden, ansonsten wird eine Notsupportedexception geworfen</returns>
        public IElementRenderer GetRenderer(Type rendererType) {
            // Matching uses exact Type equality against the five renderer interfaces. A concrete
            // renderer class or a derived interface falls through to NotSupportedException. A null
            // type throws NullReferenceException at the first Equals call.
            if (rendererType.Equals(typeof(ITableElementRenderer))) {
                // Created on first request and kept in its field, so later requests get the same
                // instance.
                if (m_c1TableRenderer == null) {
                    m_c1TableRenderer = new C1TableElementRenderer(m_c1PrintDocument);
                }
                return m_c1TableRenderer;
            }
            else if (rendererType.Equals(typeof(ITextElementRenderer))) {
                if (m_c1TextRenderer == null) {
                    m_c1TextRenderer = new C1TextElementRenderer(m_c1PrintDocument);
                }
                return m_c1TextRenderer;
            }
            else if (rendererType.Equals(typeof(IFooterElementRenderer))) {
                if (m_c1FooterRenderer == null) {
                    m_c1FooterRenderer = new C1FooterElementRenderer(m_c1PrintDocument);
                }
                return m_c1FooterRenderer;
            }
            else if (rendererType.Equals(typeof(IPageBrakeElementRenderer))) {
                if (m_c1PageBreakeElementRenderer == null) {
                    m_c1PageBreakeElementRenderer = new C1PageBreakeElementRenderer(m_c1PrintDocument);
                }
                return m_c1PageBreakeElementRenderer;
            }
            else if (rendererType.Equals(typeof(IHeaderElementRenderer))) {
                if (m_c1HeaderRenderer == null) {
                    m_c1HeaderRenderer = new C1HeaderElementRenderer(m_c1PrintDocument);
                }
                return m_c1HeaderRenderer;
            }
            throw new NotSupportedException("Für diesen Typ ist kein Renderer verfügbar.");
        }

        public bool SupportTemplates {
            get { return false; }
        }

        public bool IsTemplateExtensionCorrect(string templateFileName) {
            // Accepts every file name; SupportTemplates reports false.
            return true;
        }

        public void RemoveEmptyParagraphs() {
            // Always throws NotSupportedException, so callers must check
            // SupportsRemoveEmptyParagraphs, which is false, before calling.
            throw new NotSupportedException();
        }

        public bool SupportsRemoveEmptyParagraphs {
            get { return false; }
        }

        #endregion IRendererFactory Members 
    }
}
