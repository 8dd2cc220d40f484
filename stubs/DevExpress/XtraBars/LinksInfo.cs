// Stand-in for DevExpress.XtraBars.LinksInfo (DevExpress): designer entries that become links of
// their owner.
namespace DevExpress.XtraBars
{
    public class LinksInfo
    {
        private readonly BarItemLinkCollection m_links;

        public LinksInfo(BarItemLinkCollection links)
        {
            m_links = links;
        }

        public void AddRange(LinkPersistInfo[] items)
        {
            foreach (LinkPersistInfo info in items)
                m_links.Add(info.Item);
        }
    }
}
