// Stand-in for DevExpress.Utils.ToolTipIconType (DevExpress): the icon shown in a hint.
namespace DevExpress.Utils
{
    public enum ToolTipIconType
    {
        None,
        Information
    }
}
