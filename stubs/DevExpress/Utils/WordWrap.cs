// Stand-in for DevExpress.Utils.WordWrap (DevExpress).
namespace DevExpress.Utils
{
    public enum WordWrap
    {
        Default = 0,
        Wrap = 1,
        NoWrap = 2
    }
}
