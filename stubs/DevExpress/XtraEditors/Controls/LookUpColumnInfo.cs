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

        public string FieldName { get; set; }
        public string Caption { get; set; }
    }
}
