// Stand-in for the tool tip options of a DevExpress layout item (DevExpress): the tip of its info icon.
namespace DevExpress.XtraLayout
{
    public class OptionsToolTip
    {
        public string IconToolTip { get; set; }
    }
}
