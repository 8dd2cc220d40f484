/*
 * Shows a print preview: renders the TsDocument into a new C1PrintDocument through
 * C1RendererFactory, then opens it non-modally in frmPrintView.
 */
using C1.C1Preview;
using Jalbeno.Framework.Forms.C1DocumentRenderer;
using Jalbeno.Framework.Document;

namespace Jalbeno.Framework.Forms {
	public class TestClass {
		public static void  ShowPreview(TsDocument d) {
            C1PrintDocument myDoc = new C1PrintDocument();
            d.RenderDocument(new C1RendererFactory(myDoc));
            frmPrintView myFrm = new frmPrintView();
            myFrm.Document = myDoc;
            myFrm.Show();
        }
	}
}
