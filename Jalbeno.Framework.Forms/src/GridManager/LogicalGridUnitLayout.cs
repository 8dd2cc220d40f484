namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// A utility class to manage UnitLayout object. 
    /// </summary>
    public class LogicalGridUnitLayout
    {
        /// <summary>
        /// DataCount starts at 1. Rows and Columns stay 0 here because no code shown sets them.
        /// </summary>
        public LogicalGridUnitLayout()
        {
            m_gridUnitLayout = null;
            m_rows = 0;
            m_columns = 0;
            m_dataCount = 1;
        }

        #region Properties

        /// <summary>
        /// Gets the number of rows the layout occupies on the grid.
        /// </summary>
        /// <value>The number of rows.</value>
        public int Rows
        {
            get { return m_rows; }
        }

        /// <summary>
        /// Gets the number of columns the layout occupies on the grid.
        /// </summary>
        /// <value>The number of columns.</value>
        public int Columns
        {
            get { return m_columns; }
        }

        /// <summary>
        /// Gets or sets the grid unit layout.
        /// </summary>
        /// <value>The grid layout.</value>
        public UnitLayout GridUnitLayout
        {
            get { return m_gridUnitLayout; }
            set { m_gridUnitLayout = value; }
        }

        /// <summary>
        /// Gets or sets the maximum number of data rows of grids/nodes of this unit.
        /// </summary>
        /// <value>The data count.</value>
        public int DataCount
        {
            get { return m_dataCount; }
            set { m_dataCount = value; }
        }

        #endregion

        private UnitLayout m_gridUnitLayout;
        private int m_rows;
        private int m_columns;
        private int m_dataCount;
    }
}
