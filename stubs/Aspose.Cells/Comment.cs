// Stand-in for Aspose.Cells (not to be had): a comment of a cell.
namespace Aspose.Cells
{
    public class Comment
    {
        private readonly Cell m_cell;

        internal Comment(Cell cell)
        {
            m_cell = cell;
        }

        /// <summary>
        /// Unlike Aspose.Cells, whose CommentCollection.Add makes the comment, the comment is made
        /// only by a setter here; before that, Note reads null.
        /// </summary>
        public string Note
        {
            get { return m_cell.Xl.HasComment ? m_cell.Xl.GetComment().Text : null; }
            set
            {
                var comment = m_cell.Xl.HasComment ? m_cell.Xl.GetComment() : m_cell.Xl.CreateComment();
                comment.ClearText();
                comment.AddText(value ?? string.Empty);
            }
        }

        public double HeightCM
        {
            get { return m_cell.Xl.HasComment ? m_cell.Xl.GetComment().Style.Size.Height * 2.54 / 72 : 0; }
            set { (m_cell.Xl.HasComment ? m_cell.Xl.GetComment() : m_cell.Xl.CreateComment()).Style.Size.Height = value / 2.54 * 72; }
        }

        public bool AutoSize
        {
            get { return m_cell.Xl.HasComment && m_cell.Xl.GetComment().Style.Alignment.AutomaticSize; }
            set { (m_cell.Xl.HasComment ? m_cell.Xl.GetComment() : m_cell.Xl.CreateComment()).Style.Alignment.AutomaticSize = value; }
        }
    }
}
