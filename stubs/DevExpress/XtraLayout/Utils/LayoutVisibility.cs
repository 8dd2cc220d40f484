// Stand-in for DevExpress.XtraLayout.Utils.LayoutVisibility (DevExpress): whether a layout item is shown.
namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }
}
