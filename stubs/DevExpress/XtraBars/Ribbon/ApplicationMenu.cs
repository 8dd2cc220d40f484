// Stand-in for DevExpress.XtraBars.Ribbon.ApplicationMenu (DevExpress): the menu of the ribbon's
// application button.
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Unlike DevExpress, this is not a PopupMenu: only RibbonControl.EndInit shows its ItemLinks.
    /// </summary>
    public class ApplicationMenu : Component, ISupportInitialize
    {
        public ApplicationMenu(IContainer container)
        {
            container.Add(this);
            ItemLinks = new BarItemLinkCollection();
        }

        public BarItemLinkCollection ItemLinks { get; private set; }

        public MenuDrawMode MenuDrawMode { get; set; }

        public string Name { get; set; }

        public RibbonControl Ribbon { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
