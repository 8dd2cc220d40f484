// Stand-in for DevExpress.XtraLayout.SizeConstraintsType (DevExpress): whether an item keeps its minimum and maximum size.
namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType
    {
        Default,
        SupportHorzAlignment,
        Custom
    }
}
