// Stand-in for DevExpress.XtraBars.Ribbon.RibbonForm (DevExpress): a form with a ribbon and a
// ribbon status bar.
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }
    }
}
