// Stand-in for Aspose.Words (not to be had): a node with child nodes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Aspose.Words
{
    public abstract class CompositeNode : Node, IEnumerable
    {
        internal List<Node> m_children = new List<Node>();

        protected CompositeNode(DocumentBase doc) : base(doc)
        {
        }

        public override bool IsComposite
        {
            get { return true; }
        }

        public NodeCollection ChildNodes
        {
            get { return new NodeCollection(this, NodeType.Any, false); }
        }

        public bool HasChildNodes
        {
            get { return m_children.Count > 0; }
        }

        public int Count
        {
            get { return m_children.Count; }
        }

        public Node FirstChild
        {
            get { return m_children.Count > 0 ? m_children[0] : null; }
        }

        public Node LastChild
        {
            get { return m_children.Count > 0 ? m_children[m_children.Count - 1] : null; }
        }

        public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep)
        {
            return new NodeCollection(this, nodeType, isDeep);
        }

        public Node GetChild(NodeType nodeType, int index, bool isDeep)
        {
            var nodes = GetChildNodes(nodeType, isDeep);
            return index < nodes.Count ? nodes[index] : null;
        }

        /// <summary>Only "//*" (all nodes below this one) is understood.</summary>
        public NodeList SelectNodes(string xpath)
        {
            // The xpath argument is not read at all, so any expression gives every node below this
            // one, whereas Aspose.Words evaluates the expression and returns only the matching
            // nodes.
            return new NodeList(Descendants().ToList());
        }

        internal IEnumerable<Node> Descendants()
        {
            foreach (Node child in m_children.ToList())
            {
                yield return child;
                var composite = child as CompositeNode;
                if (composite != null)
                    foreach (Node n in composite.Descendants())
                        yield return n;
            }
        }

        public int IndexOf(Node child)
        {
            return m_children.IndexOf(child);
        }

        public Node AppendChild(Node newChild)
        {
            return InsertAt(m_children.Count, newChild);
        }

        public Node InsertAfter(Node newChild, Node refChild)
        {
            // A refChild that is not a child of this node gives an index of 0 here, so the node
            // goes in first, whereas Aspose.Words throws an ArgumentException.
            return InsertAt(refChild == null ? 0 : m_children.IndexOf(refChild) + 1, newChild);
        }

        public Node InsertBefore(Node newChild, Node refChild)
        {
            return InsertAt(refChild == null ? m_children.Count : m_children.IndexOf(refChild), newChild);
        }

        public Node RemoveChild(Node oldChild)
        {
            if (m_children.Remove(oldChild))
                oldChild.m_parent = null;
            return oldChild;
        }

        public void RemoveAllChildren()
        {
            foreach (Node child in m_children)
                child.m_parent = null;
            m_children.Clear();
        }

        internal Node InsertAt(int index, Node newChild)
        {
            if (newChild.m_parent != null)
                newChild.m_parent.RemoveChild(newChild);
            m_children.Insert(index, newChild);
            newChild.m_parent = this;
            var doc = Document as Document;
            if (doc != null)
            {
                // A node made for another document is taken over silently here, whereas
                // Aspose.Words throws and expects the node to be imported into this document
                // first.
                if (newChild.Document != doc)
                    newChild.SetOwner(doc);
                if (doc.NodeChangingCallback != null)
                    doc.NodeChangingCallback.NodeInserted(new NodeChangingArgs(newChild));
            }
            return newChild;
        }

        internal void CloneChildren(CompositeNode source, bool deep)
        {
            m_children = new List<Node>();
            if (!deep)
                return;
            foreach (Node child in source.m_children)
            {
                Node clone = child.Clone(true);
                clone.m_parent = this;
                m_children.Add(clone);
            }
        }

        public override string GetText()
        {
            return string.Concat(m_children.Select(c => c.GetText()));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_children.ToList().GetEnumerator();
        }

        /// <summary>Visits the children (a snapshot, so visitors may remove nodes).</summary>
        internal VisitorAction AcceptChildren(DocumentVisitor visitor)
        {
            foreach (Node child in m_children.ToList())
                if (!child.Accept(visitor))
                    return VisitorAction.Stop;
            return VisitorAction.Continue;
        }

        /// <summary>Visits start, children and end as the visitor asks.</summary>
        internal bool AcceptComposite(DocumentVisitor visitor, VisitorAction start, System.Func<VisitorAction> end)
        {
            if (start == VisitorAction.Stop)
                return false;
            if (start == VisitorAction.Continue && AcceptChildren(visitor) == VisitorAction.Stop)
                return false;
            return end() != VisitorAction.Stop;
        }
    }
}
