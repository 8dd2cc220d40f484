// Stand-in for Aspose.Words (not to be had): the text, bookmarks and form fields of a node.
using Aspose.Words.Fields;

namespace Aspose.Words
{
    public class Range
    {
        private readonly Node m_node;

        internal Range(Node node)
        {
            m_node = node;
        }

        public string Text
        {
            get { return m_node.GetText(); }
        }

        public BookmarkCollection Bookmarks
        {
            get { return new BookmarkCollection(Container); }
        }

        public FormFieldCollection FormFields
        {
            get { return new FormFieldCollection(Container); }
        }

        private CompositeNode Container
        {
            get { return m_node as CompositeNode ?? m_node.ParentNode; }
        }

        /// <summary>Sets the results of the fields the stand-in can compute (see Field.Update).</summary>
        public void UpdateFields()
        {
            foreach (Node n in Container.Descendants())
                if (n is FieldStart)
                    ((FieldStart)n).GetField().Update();
        }
    }
}
