// Stand-in for DevExpress.XtraBars.BarItemLink (DevExpress): one place where a bar item is shown.
namespace DevExpress.XtraBars
{
    public class BarItemLink
    {
        public BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }
}
