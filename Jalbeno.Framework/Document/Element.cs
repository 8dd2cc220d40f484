/*
 * Holds what every document element shares: its document, parent, text, format, children and
 * renderer type.
 */
using System;

namespace Jalbeno.Framework.Document
{
    /// <summary>Common part of all document elements.</summary>
    public abstract class Element : IElement
    {
        private TsFormat m_format = new TsFormat();

        protected Element(TsDocument doc)
        {
            Doc = doc;
            // The collection is owned by this element, so children added to it get this element as
            // their parent.
            ChildElements = new ElementCollection(this);
        }

        public TsDocument Doc { get; private set; }
        public IElement ParentElement { get; set; }
        public virtual string Text { get; set; }
        /// <summary>
        /// A null assignment is replaced by a fresh TsFormat, so Format is never null.
        /// </summary>
        public TsFormat Format { get { return m_format; } set { m_format = value ?? new TsFormat(); } }
        public ElementCollection ChildElements { get; private set; }
        public abstract Type Renderer { get; }
    }
}
