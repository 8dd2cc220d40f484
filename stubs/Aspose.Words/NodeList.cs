// Stand-in for Aspose.Words (not to be had): a fixed list of nodes.
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Words
{
    public class NodeList : IEnumerable
    {
        private readonly List<Node> m_nodes;

        internal NodeList(List<Node> nodes)
        {
            m_nodes = nodes;
        }

        public IEnumerator GetEnumerator()
        {
            return m_nodes.GetEnumerator();
        }
    }
}
