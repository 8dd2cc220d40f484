/*
 * Inserts a page break into the print document body. Each Render call appends an empty render
 * object whose BreakBefore is Page, so whatever the body receives next starts on a new page.
 */
namespace Jalbeno.Framework.Forms.C1DocumentRenderer {
    using Jalbeno.Framework.Document;
    using C1.C1Preview;
    public class C1PageBreakeElementRenderer : IPageBrakeElementRenderer {

        #region Fields (1) 

        private C1PrintDocument m_doc;

        #endregion Fields 

        #region Constructors (1) 

        public C1PageBreakeElementRenderer(C1PrintDocument doc) {
            m_doc = doc;
        }

        #endregion Constructors 

        #region IElementRenderer Members (1) 

        public void Render(IElement element) {
            RenderEmpty v = new RenderEmpty();
            v.BreakBefore = BreakEnum.Page;
            m_doc.Body.Children.Add(v);
        }

        #endregion IElementRenderer Members 
    }
}
