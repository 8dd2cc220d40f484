// Stand-in for DevExpress.XtraLayout.OptionsItemText (DevExpress): the distance of the items' captions to their controls.
namespace DevExpress.XtraLayout
{
    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }
}
