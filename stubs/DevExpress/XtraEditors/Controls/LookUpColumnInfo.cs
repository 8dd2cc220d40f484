// Stand-in for DevExpress.XtraEditors.Controls.LookUpColumnInfo (DevExpress): a column of a lookup
// popup, showing one field of the data source rows.
namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfo
    {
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

        public int Width { get; set; }

        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
}
