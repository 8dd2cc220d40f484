// Stand-in for DevExpress.XtraEditors.ImageAlignToText (DevExpress): where a label's image stands beside its text.
namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText
    {
        None,
        LeftCenter,
        RightCenter,
        TopCenter,
        BottomCenter
    }
}
