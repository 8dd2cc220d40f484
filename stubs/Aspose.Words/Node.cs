// Stand-in for Aspose.Words (not to be had): a node of the document tree.
using System;
using System.Text;

namespace Aspose.Words
{
    public abstract class Node
    {
        internal CompositeNode m_parent;
        internal DocumentBase m_ownerDocument;

        protected Node(DocumentBase doc)
        {
            m_ownerDocument = doc;
        }

        public abstract NodeType NodeType { get; }

        public CompositeNode ParentNode
        {
            get { return m_parent; }
        }

        public virtual DocumentBase Document
        {
            get { return m_ownerDocument; }
        }

        public virtual bool IsComposite
        {
            get { return false; }
        }

        public Node NextSibling
        {
            get
            {
                if (m_parent == null) return null;
                int i = m_parent.m_children.IndexOf(this);
                return i + 1 < m_parent.m_children.Count ? m_parent.m_children[i + 1] : null;
            }
        }

        public Node PreviousSibling
        {
            get
            {
                if (m_parent == null) return null;
                int i = m_parent.m_children.IndexOf(this);
                return i > 0 ? m_parent.m_children[i - 1] : null;
            }
        }

        public Range Range
        {
            get { return new Range(this); }
        }

        public void Remove()
        {
            if (m_parent != null)
                m_parent.RemoveChild(this);
        }

        /// <summary>A copy of the node (with its children when isCloneChildren), not in any parent.</summary>
        public Node Clone(bool isCloneChildren)
        {
            var clone = (Node)MemberwiseClone();
            clone.m_parent = null;
            clone.CloneFormatting();
            if (clone is CompositeNode)
                ((CompositeNode)clone).CloneChildren((CompositeNode)this, isCloneChildren);
            return clone;
        }

        /// <summary>Gives the clone its own copies of the formatting objects.</summary>
        internal virtual void CloneFormatting()
        {
        }

        /// <summary>The node's text, with the control characters of paragraph, cell and field marks.</summary>
        public virtual string GetText()
        {
            return string.Empty;
        }

        public string ToString(SaveFormat saveFormat)
        {
            string text = GetText();
            // Any format other than Text returns the raw GetText string with its control
            // characters, whereas Aspose.Words renders the node in the requested format, for
            // example HTML markup for SaveFormat.Html.
            if (saveFormat != SaveFormat.Text)
                return text;
            var sb = new StringBuilder();
            // Only the field mark characters are dropped, so the field code text stays beside the
            // field result, whereas Aspose.Words' plain-text output gives just the field results.
            foreach (char c in text)
            {
                if (c == ControlChar.CellChar || c == '\r')
                    sb.Append("\r\n");
                else if (c != ControlChar.FieldStartChar && c != ControlChar.FieldSeparatorChar && c != ControlChar.FieldEndChar)
                    sb.Append(c);
            }
            return sb.ToString();
        }

        public CompositeNode GetAncestor(NodeType ancestorType)
        {
            for (CompositeNode p = m_parent; p != null; p = p.m_parent)
                if (p.NodeType == ancestorType)
                    return p;
            return null;
        }

        public CompositeNode GetAncestor(Type ancestorType)
        {
            for (CompositeNode p = m_parent; p != null; p = p.m_parent)
                if (ancestorType.IsInstanceOfType(p))
                    return p;
            return null;
        }

        /// <summary>The next node in document order below rootNode.</summary>
        public Node NextPreOrder(Node rootNode)
        {
            var composite = this as CompositeNode;
            if (composite != null && composite.m_children.Count > 0)
                return composite.m_children[0];
            for (Node n = this; n != null && n != rootNode; n = n.m_parent)
            {
                Node next = n.NextSibling;
                if (next != null)
                    return next;
            }
            return null;
        }

        public abstract bool Accept(DocumentVisitor visitor);

        internal void SetOwner(DocumentBase doc)
        {
            m_ownerDocument = doc;
            var composite = this as CompositeNode;
            if (composite != null)
                foreach (Node child in composite.m_children)
                    child.SetOwner(doc);
        }
    }
}
