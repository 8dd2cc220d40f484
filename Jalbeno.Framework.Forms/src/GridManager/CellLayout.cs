using System;

using System.ComponentModel;

using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// Description of a cell within the current layout.
    /// </summary>
    public class CellLayout : INotifyPropertyChanged
    {
        #region "Fields"
        private string m_caption = string.Empty;
        private CellEditorType m_cellEditorType = CellEditorType.None;
        private string m_name = string.Empty;
        /// <summary>
        /// Column and row spans default to 1, and their setters accept any value unchecked.
        /// </summary>
        private int m_columns = 1;
        private int m_rows = 1;
        /// <summary>
        /// Width and height start at 0.
        /// </summary>
        private int m_width = 0;
        private int m_height = 0;
        private string m_format = string.Empty;
        private bool m_visible = true;
        /// <summary>
        /// No initializer, so CellType starts at the enum's zero value.
        /// </summary>
        private CellType m_cellType;
        private CellDisplayType m_displayType = CellDisplayType.Text;
        #endregion

        #region "Data Accessors"
        /// <summary>Determine How the cell shoud be display. see: <seealso cref="CellDisplayType"/></summary>
        public CellDisplayType DisplayType
        {
            get { return m_displayType; }
            set { m_displayType = value; }
        }

        /// <summary>Set the type of layout cell. see: <seealso cref="CellType"/></summary>
        public CellType CellType
        {
            get { return m_cellType; }
            set { m_cellType = value; }
        }
        #endregion

        #region "Construction & Destruction"
        /// <summary>Create a empty layout cell.</summary>
        public CellLayout() { }
        #endregion

        #region "Public Properties"
        /// <summary>Is the cell visible in the layout.</summary>
        public bool Visible
        {
            get { return m_visible; }
            set
            {
                // Only Visible raises PropertyChanged, and only when the value actually changes.
                // Changes to all other properties are not announced to listeners.
                if (m_visible != value)
                {
                    m_visible = value;
                    OnPropertyChanged("Visible");
                }
            }
        }
        /// <summary>Get or Set the column heading in the layout.</summary>
        public string Caption
        {
            get { return m_caption; }
            // Stored as given, so null is not replaced by the empty default.
            set { m_caption = value; }
        }
        /// <summary>Get or Set the <see cref="CellEditorType"/>to be displayed.</summary>
        public CellEditorType CellEditorType
        {
            get { return m_cellEditorType; }
            set { m_cellEditorType = value; }
        }
        /// <summary>Set the Colum Span in the table.</summary>
        public int Columns
        {
            get { return m_columns; }
            set { m_columns = value; }
        }
        /// <summary>Set the table row span.</summary>
        public int Rows
        {
            get { return m_rows; }
            set { m_rows = value; }
        }
        /// <summary>Set the unique name of the layout cell. Must correspond to the display column by convention.</summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        /// <summary>Set the width of the column name.</summary>
        public int Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        /// <summary>Set the heigth of a row in the layout cell.</summary>
        public int Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        /// <summary>Set the format in which the properties to be displayed.</summary>
        public string Format
        {
            get { return m_format; }
            set { m_format = value; }
        }
        #endregion

        #region "Borders"
        /// <summary>Defines if the cell is a Border cell. I.E. is not null or NoBorder.<seealso cref="BorderType"/></summary>
        public bool IsBorderCell
        {
            get
            {
                // Any Border value other than None counts as a border cell. Border starts at the
                // enum's zero value.
                return (Border == BorderType.None) ? false : true;
            }
        }

        /// <summary>Gets and sets the type of border platform if the cell. I.E. None, TopBottomBorder, LeadingEdgeBorder, WholeBorder.</summary>
        public BorderType Border { get; set; }
        #endregion

        #region "INotifyPropertyChanged"
        /// <summary>PropertyChanged delegate event</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>Notify handler property has changes.</summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the notification is skipped.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
