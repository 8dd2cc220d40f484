// Stand-in for Aspose.Words (not to be had): a live view of the child nodes of one kind.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Words
{
    /// <summary>
    /// Only the non-generic IEnumerable is implemented here, unlike Aspose.Words, whose
    /// NodeCollection is an IEnumerable&lt;Node&gt;, so LINQ over it needs Cast or OfType first.
    /// </summary>
    public class NodeCollection : IEnumerable
    {
        private readonly CompositeNode m_container;
        private readonly NodeType m_type;
        private readonly bool m_deep;

        internal NodeCollection(CompositeNode container, NodeType type, bool deep)
        {
            m_container = container;
            m_type = type;
            m_deep = deep;
        }

        internal List<Node> Items
        {
            get
            {
                IEnumerable<Node> nodes = m_deep ? m_container.Descendants() : m_container.m_children;
                return nodes.Where(n => m_type == NodeType.Any || n.NodeType == m_type).ToList();
            }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public Node this[int index]
        {
            get
            {
                var items = Items;
                if (index < 0)
                    index += items.Count;
                return index >= 0 && index < items.Count ? items[index] : null;
            }
        }

        public void Add(Node node)
        {
            m_container.AppendChild(node);
        }

        public void Insert(int index, Node node)
        {
            var items = Items;
            if (index >= items.Count)
            {
                if (items.Count == 0 || m_type == NodeType.Any)
                    m_container.AppendChild(node);
                else
                    items[items.Count - 1].ParentNode.InsertAfter(node, items[items.Count - 1]);
            }
            else
                items[index].ParentNode.InsertBefore(node, items[index]);
        }

        public void RemoveAt(int index)
        {
            Items[index].Remove();
        }

        public void Clear()
        {
            foreach (Node node in Items)
                node.Remove();
        }

        public int IndexOf(Node node)
        {
            return Items.IndexOf(node);
        }

        public Node[] ToArray()
        {
            return Items.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
