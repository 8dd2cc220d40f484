// Stand-in for DevExpress.Utils.HorzAlignment (DevExpress): a horizontal alignment.
namespace DevExpress.Utils
{
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }
}
