// Stand-in for DevExpress.XtraEditors.Mask.MaskProperties (DevExpress): the edit mask of a text
// editor.
namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }

        /// <summary>Whether the value is shown in the mask's format.</summary>
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
