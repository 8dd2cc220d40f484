// Stand-in for DevExpress.XtraGrid.Views.Base.ColumnViewOptionsFind (DevExpress): the find panel
// settings of a view.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Find panel settings; setting AlwaysVisible runs the given callback every time, even when the
    /// value is unchanged.
    /// </summary>
    public class ColumnViewOptionsFind
    {
        private readonly Action m_changed;
        private bool m_alwaysVisible;

        public ColumnViewOptionsFind(Action changed)
        {
            m_changed = changed;
        }

        public bool AlwaysVisible
        {
            get { return m_alwaysVisible; }
            set { m_alwaysVisible = value; m_changed(); }
        }

        public int FindDelay { get; set; }
    }
}
