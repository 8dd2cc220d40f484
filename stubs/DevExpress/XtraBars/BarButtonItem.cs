// Stand-in for DevExpress.XtraBars.BarButtonItem (DevExpress): a button of a ribbon or menu.
namespace DevExpress.XtraBars
{
    public class BarButtonItem : BarItem
    {
        public BarButtonStyle ButtonStyle { get; set; }

        internal override BarItemLink CreateLink()
        {
            return new BarButtonItemLink(this);
        }
    }
}
