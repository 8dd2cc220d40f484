// Stand-in for ComponentOne C1FlexGrid: the base control of the grid.
namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public class ScrollableControl : System.Windows.Forms.Control
    {
        private int m_updating;

        /// <summary>Stops painting until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            m_updating++;
        }

        public void EndUpdate()
        {
            if (m_updating > 0 && --m_updating == 0) Invalidate();
        }

        protected bool IsUpdating
        {
            get { return m_updating > 0; }
        }
    }
}
