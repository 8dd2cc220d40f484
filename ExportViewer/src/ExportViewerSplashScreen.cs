/*
 * Builds a splash form with a fixed client size, a white background and one bold label as its only
 * content; the constructor does all the setup, and the type keeps no state of its own.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;

namespace ClassLibrary
{
    /// <summary>
    /// Shown while the Export Viewer starts.
    /// </summary>
    public class ExportViewerSplashScreen : SplashScreen
    {
        public ExportViewerSplashScreen()
        {
            ClientSize = new Size(360, 120);
            BackColor = Color.White;

            LabelControl label = new LabelControl();
            label.Appearance.Font = new Font("Tahoma", 14.25F, FontStyle.Bold);
            label.Text = "jalbeno - Export Viewer";
            label.Location = new Point(24, 44);
            Controls.Add(label);
        }
    }
}
