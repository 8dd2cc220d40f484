// Stand-in for Aspose.Cells (not to be had): the cell comments of a sheet.
using System.Collections.Generic;

namespace Aspose.Cells
{
    public class CommentCollection
    {
        private readonly Worksheet m_sheet;
        private readonly List<Comment> m_comments = new List<Comment>();

        internal CommentCollection(Worksheet sheet)
        {
            m_sheet = sheet;
        }

        public int Add(int row, int column)
        {
            m_comments.Add(new Comment(m_sheet.Cells[row, column]));
            return m_comments.Count - 1;
        }

        public Comment this[int index]
        {
            get { return m_comments[index]; }
        }
    }
}
