// Stand-in for ComponentOne C1FlexGrid: a row as a node of the outline, its caption (the text of its
// first cell), its bound item's index and its selection in list box mode.
namespace C1.Win.C1FlexGrid
{
    public partial class Row
    {
        private bool m_selected;

        /// <summary>The value of the row's cell in the named column.</summary>
        public object this[string colName]
        {
            get { return Grid.GetData(Index, Grid.Cols[colName].Index); }
            set { Grid.SetData(Index, Grid.Cols[colName].Index, value); }
        }

        public string Caption
        {
            get { return Grid == null || Grid.Cols.Count == 0 ? null : System.Convert.ToString(Grid.GetData(Index, 0)); }
            set
            {
                if (Grid != null && Grid.Cols.Count > 0)
                {
                    Grid.SetData(Index, 0, value);
                }
            }
        }

        /// <summary>The index of the row's item in the grid's data source; -1 for unbound rows.</summary>
        public int DataIndex
        {
            get
            {
                System.Collections.IList list = Grid == null ? null : Grid.DataSource as System.Collections.IList;
                return list == null || DataSource == null ? -1 : list.IndexOf(DataSource);
            }
        }

        public bool Selected
        {
            get { return m_selected; }
            set
            {
                m_selected = value;
                if (Grid != null) Grid.Invalidate();
            }
        }
    }
}
