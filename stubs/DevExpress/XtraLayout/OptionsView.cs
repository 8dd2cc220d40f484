// Stand-in for the view options of DevExpress.XtraLayout.LayoutControl (DevExpress).
namespace DevExpress.XtraLayout
{
    public class OptionsView
    {
        public bool UseSkinIndents { get; set; }
    }
}
