// Stand-in for DevExpress.Utils.Locations (DevExpress): where a caption stands beside its control.
namespace DevExpress.Utils
{
    public enum Locations
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }
}
