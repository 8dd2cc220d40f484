// Stand-in for DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar (DevExpress): the quick access
// toolbar settings of a ribbon (the stand-in ribbon has no such toolbar).
namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }
}
