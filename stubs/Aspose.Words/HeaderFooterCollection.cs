// Stand-in for Aspose.Words (not to be had): the headers and footers of a section.
using System.Linq;

namespace Aspose.Words
{
    public class HeaderFooterCollection : NodeCollection
    {
        private readonly Section m_section;

        internal HeaderFooterCollection(Section section) : base(section, NodeType.HeaderFooter, false)
        {
            m_section = section;
        }

        /// <summary>The header or footer of that kind, or null.</summary>
        public HeaderFooter this[HeaderFooterType headerFooterType]
        {
            get { return Items.Cast<HeaderFooter>().FirstOrDefault(h => h.HeaderFooterType == headerFooterType); }
        }
    }
}
