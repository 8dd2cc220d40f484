// Stand-in for DevExpress.XtraBars.LinkPersistInfo (DevExpress): a designer entry naming an item
// to link.
namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }
}
