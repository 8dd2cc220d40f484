// Stand-in for DevExpress.XtraBars.BarButtonItemLink (DevExpress): a link of a button item.
namespace DevExpress.XtraBars
{
    public class BarButtonItemLink : BarItemLink
    {
        public BarButtonItemLink(BarButtonItem item)
            : base(item)
        {
        }
    }
}
