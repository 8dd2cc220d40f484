// Stand-in for DevExpress.XtraEditors.Mask.MaskType (DevExpress): how an editor's EditMask is read;
// the DateTime kinds take it as a date/time format string.
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric
    }
}
