// Stand-in for DevExpress.XtraLayout.EmptySpaceItem (DevExpress): space that takes the rest of the layout.
namespace DevExpress.XtraLayout
{
    public class EmptySpaceItem : BaseLayoutItem
    {
    }
}
