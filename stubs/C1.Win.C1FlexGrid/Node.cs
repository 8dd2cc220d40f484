// Stand-in for ComponentOne C1FlexGrid: a node row of the outline: its level and its child rows
// (the rows below it of a higher level).
namespace C1.Win.C1FlexGrid
{
    public class Node
    {
        private readonly Row m_row;

        internal Node(Row row)
        {
            m_row = row;
        }

        public int Level { get; set; }

        public Row Row
        {
            get { return m_row; }
        }

        /// <summary>The rows below up to the next node of this level or lower.</summary>
        public int Children
        {
            get
            {
                RowCollection rows = m_row.Grid.Rows;
                int count = 0;
                for (int i = m_row.Index + 1; i < rows.Count; i++)
                {
                    Row row = rows[i];
                    if (row.IsNode && row.Node.Level <= Level)
                    {
                        break;
                    }
                    count++;
                }
                return count;
            }
        }
    }
}
