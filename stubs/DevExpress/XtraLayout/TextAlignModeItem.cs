// Stand-in for DevExpress.XtraLayout.TextAlignModeItem (DevExpress): how a layout item sizes its caption.
namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem
    {
        UseParentOptions = 0,
        AutoSize = 1,
        CustomSize = 2
    }
}
