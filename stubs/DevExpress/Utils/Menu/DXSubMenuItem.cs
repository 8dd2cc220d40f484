// Stand-in for DevExpress.Utils.Menu.DXSubMenuItem (DevExpress): a menu that holds items.
namespace DevExpress.Utils.Menu
{
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem(string caption)
            : base(caption)
        {
            Items = new DXMenuItemCollection();
        }

        public DXMenuItemCollection Items { get; private set; }
    }
}
