using System;
using System.Collections.Generic;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// This class manages the value of a grid unit instance (a coordinate on the grid). 
    /// It will return the cell values dependenting on the work of the
    /// GridLayouter.
    /// </summary>
    public class UnitData
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitData"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public UnitData(GridUnitType type)
        {
            // m_cellData starts with room for 10 entries. Every other member starts at null.
            m_type = type;
            m_cellData = new Dictionary<string, CellData>(10);
            m_data = null;
            m_rowData = null;
            m_columnData = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This will be {@code true} if this instance is the start of a function function section (Income Sattement section for example).
        /// When using highlight warnings, it will be {@code true} if the margin at the left side of the function unit is marked red with the warnings.
        /// </summary>
        /// <value><c>true</c> if this instance is the start of a function function section, or its left side marked red; otherwise, <c>false</c>.</value>
        public bool IsStartOfSection { get; set; }

        /// <summary>
        /// Indicates whether this instance is the end of a function function section (Income Sattement section for example).
        /// A visual break line will be displayed at the bottom of the function unit.
        /// </summary>
        /// <value><c>true</c> if this instance is the end of a function function section; otherwise, <c>false</c>.</value>
        public bool IsEndOfSection { get; set; }

        /// <summary>
        /// Gets the type of the function unit this data belongs to.
        /// Specific style will be applied according to this type.
        /// </summary>
        /// <value>The type of the grid unit this data belongs to.</value>
        public GridUnitType Type
        {
            get { return m_type; }
        }

        /// <summary>
        /// Gets or sets a associated object, which can be anything the GridLayouter user may want to include,
        /// must be initialized before applying the Layout.
        /// </summary>
        /// <value>The user data.</value>
        public Object UserData
        {
            get { return m_data; }
            set { m_data = value; }
        }

        /// <summary>
        /// Gets or sets the row object, which can be anything the GridLayouter user may want to include.
        /// Usually, the instance of the class containing the data of this row instance should be assigned foreach row.
        /// </summary>
        /// <value>The row object.</value>
        public Object RowData
        {
            get { return m_rowData; }
            set { m_rowData = value; }
        }

        /// <summary>
        /// Gets or sets the column object, which can be anything the GridLayouter user may want to include.
        /// </summary>
        /// <value>The column object.</value>
        public Object ColumnData
        {
            get { return m_columnData; }
            set { m_columnData = value; }
        }

        /// <summary>
        /// Gets or sets the notes, which will be displayed in cell notes frame.
        /// This is useful when a data cell content is too long to be displayed within one cell.
        /// </summary>
        /// <value>The notes.</value>
        public string Notes
        {
            get
            {
                // When NotesCallback is set, it is called with UserData on every read, including
                // each paint of the note corner, so it should be cheap or cache its result.
                if ( NotesCallback == null ) return m_notes;
                return NotesCallback( UserData );
            }
            set
            {
                m_notes = value;
                // Setting a fixed value drops the callback. Setting the callback afterwards hides
                // the fixed value until the callback is cleared.
                NotesCallback = null;
            }
        }

        /// <summary>
        /// Gets or sets the dynamic notes delegate.
        /// Useful for data computation-intensive notes.
        /// </summary>
        /// <value>
        /// The notes call back.
        /// </value>
        public Func<Object, string> NotesCallback { get; set; }

        /// <summary>
        /// Gets or sets the second notes, which will be displayed in cell notes frame.
        /// This is useful when a data cell content is too long to be displayed within one cell.
        /// </summary>
        /// <value>The notes.</value>
        public string Notes2
        {
            get
            {
                if ( Notes2Callback == null ) return m_notes2;
                return Notes2Callback(UserData);
            }
            set
            {
                m_notes2 = value;
                Notes2Callback = null;
            }
        }


        /// <summary>
        /// Gets or sets the dynamic notes 2 delegate.
        /// Useful for computation-intensive cell notes 2.
        /// </summary>
        /// <value>
        /// The notes 2 call back.
        /// </value>
        public Func<Object, string> Notes2Callback { get; set; }

        /// <summary>
        /// Gets or sets the warnings, each of them will be displayed with a bullet in cell notes frame (which should mention that these are warnings).
        /// </summary>
        /// <value>The warnings.</value>
        public IList<string> Warnings
        {
            get
            {
                if ( WarningsCallback == null ) return m_warnings;
                // The list the callback returns is read on every paint when warnings are
                // highlighted. A null list counts as no warnings.
                return WarningsCallback(UserData);
            }
            set
            {
                m_warnings = value;
                WarningsCallback = null;
            }
        }

        /// <summary>
        /// Gets or sets the dynamic warnings delegate.
        /// Usefull for data computation intensive warnings.
        /// </summary>
        /// <value>
        /// The warnings call back.
        /// </value>
        public Func<Object, IList<string>> WarningsCallback { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is dark gray.
        /// This will give the grays the property of the class {@code Color.Gray}
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is dark gray; otherwise, <c>false</c>.
        /// </value>
        public bool IsDarkGray { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the cell data of a specific cell which shares the same name in its UnitLayout
        /// The writer of a function form will typically write several methods
        /// like this, corresponding to the way in which the data is updated,
        /// which could be row per row for example
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="data">The data.</param>
        public void SetCellData(string name, CellData data)
        {
            // Setting the same name again replaces the earlier data.
            m_cellData.AddOrSet(name, data);
        }

        /// <summary>
        /// Gets the cell data of a specific cell.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public CellData GetCellData(string name)
        {
            // A null name, or a name never set, gives CellData.Empty rather than throwing.
            if ( name == null || !m_cellData.ContainsKey( name ) )
            {
                return CellData.Empty;
            }
            return m_cellData[name];
        }

        #endregion

        private readonly GridUnitType m_type;
        private readonly Dictionary<string, CellData> m_cellData;
        private Object m_data;
        private Object m_rowData;
        private Object m_columnData;
        private string m_notes;
        private string m_notes2;
        private IList<string> m_warnings;
    }
}
