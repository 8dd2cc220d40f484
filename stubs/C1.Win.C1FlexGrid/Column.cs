// Stand-in for ComponentOne C1FlexGrid: a grid column.
namespace C1.Win.C1FlexGrid
{
    public partial class Column : RowCol
    {
        private int m_width = -1;
        private string m_name;
        internal ColumnCollection Collection;

        /// <summary>The property of the bound items the column shows; named after the DataSource was set, it shows their values too.</summary>
        public string Name
        {
            get { return m_name; }
            set
            {
                m_name = value;
                if (Grid != null && Grid.DataSource != null && Index >= 0) Grid.ShowBoundValues(Index);
            }
        }

        /// <summary>The value of the column's cell in the row.</summary>
        public object this[int row]
        {
            get { return Grid.GetData(row, Index); }
            set { Grid.SetData(row, Index, value); }
        }

        /// <summary>The header text, shown in the first fixed row when that cell holds no value.</summary>
        public string Caption { get; set; }

        public System.Type DataType { get; set; }

        public TextAlignEnum TextAlign { get; set; }

        /// <summary>False keeps the column's cells from being edited.</summary>
        public bool AllowEditing { get; set; } = true;

        /// <summary>Images of the cell values (keys).</summary>
        public System.Collections.IDictionary ImageMap { get; set; }

        /// <summary>With an image from ImageMap, whether the cell also shows its text.</summary>
        public bool ImageAndText { get; set; } = true;

        public ImageAlignEnum ImageAlign { get; set; }

        public override int Index
        {
            get { return Collection == null ? -1 : Collection.IndexOf(this); }
        }

        /// <summary>-1 means the collection's DefaultSize.</summary>
        public int Width
        {
            get { return m_width; }
            set
            {
                if (m_width == value) return;
                m_width = value;
                if (Grid != null) Grid.LayoutChanged();
            }
        }

        /// <summary>Width actually used for layout (hidden columns take no space).</summary>
        public int WidthDisplay
        {
            get { return !Visible ? 0 : (m_width < 0 ? Collection.DefaultSize : m_width); }
        }

        /// <summary>Left edge in the grid's unscrolled content coordinates.</summary>
        public int Left
        {
            get { return Collection.GetStart(Index); }
        }

        /// <summary>Moves this column, with its cells, to the given position.</summary>
        public void Move(int indexNew)
        {
            Collection.Move(this, indexNew);
        }
    }
}
