// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsView (DevExpress): what a grid view shows.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        private readonly Action m_changed;
        private bool m_showGroupPanel = true;
        private bool m_showViewCaption;

        public GridOptionsView(Action changed)
        {
            m_changed = changed;
            BestFitMaxRowCount = -1;
            ColumnAutoWidth = true;
        }

        public bool ShowGroupPanel
        {
            get { return m_showGroupPanel; }
            set { m_showGroupPanel = value; m_changed(); }
        }

        public bool ShowViewCaption
        {
            get { return m_showViewCaption; }
            set { m_showViewCaption = value; m_changed(); }
        }

        /// <summary>
        /// Setting ColumnAutoWidth calls no changed callback in this stub, while in DevExpress it
        /// makes the view lay out its columns again.
        /// </summary>
        public bool ColumnAutoWidth { get; set; }

        /// <summary>Rows measured by BestFitColumns; -1 for all.</summary>
        public int BestFitMaxRowCount { get; set; }
    }
}
