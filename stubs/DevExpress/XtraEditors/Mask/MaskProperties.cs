// Stand-in for DevExpress.XtraEditors.Mask.MaskProperties (DevExpress): the edit mask of a text
// editor.
namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
    }
}
