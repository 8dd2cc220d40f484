// Stand-in for DevExpress.XtraEditors.Controls.LookUpColumnInfo (DevExpress): a column of a lookup
// popup, showing one field of the data source rows.
namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
            : this(string.Empty)
        {
        }

        public LookUpColumnInfo(string fieldName)
        {
            FieldName = fieldName;
            Caption = fieldName;
        }

        public LookUpColumnInfo(string fieldName, int width) : this(fieldName)
        {
            Width = width;
        }

        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName)
        {
            Caption = caption;
        }

        public LookUpColumnInfo(string fieldName, int width, string caption) : this(fieldName, width)
        {
            Caption = caption;
        }

        /// <summary>The width of the column in the list (0: its own).</summary>
        public int Width { get; set; }

        /// <summary>The format of the column's values (with FormatType Numeric or DateTime).</summary>
        public string FormatString { get; set; }

        public DevExpress.Utils.FormatType FormatType { get; set; }

        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
}
