// Stand-in for PlexityHide.GTP (not served): the value of a grid cell.
namespace PlexityHide.GTP
{
    public class CellContent
    {
        private readonly Cell m_cell;
        private object m_value;
        private bool m_set;

        internal CellContent(Cell cell)
        {
            m_cell = cell;
        }

        /// <summary>The value set, else the column's property of the node's bound list item.</summary>
        public object Value
        {
            get { return m_set ? m_value : m_cell.BoundValue(); }
            set
            {
                m_value = value;
                m_set = true;
            }
        }
    }
}
