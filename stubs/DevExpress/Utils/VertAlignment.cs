// Stand-in for DevExpress.Utils.VertAlignment (DevExpress).
namespace DevExpress.Utils
{
    public enum VertAlignment
    {
        Default = 0,
        Top = 1,
        Center = 2,
        Bottom = 3
    }
}
