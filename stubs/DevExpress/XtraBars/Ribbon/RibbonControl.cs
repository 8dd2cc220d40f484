// Stand-in for DevExpress.XtraBars.Ribbon.RibbonControl (DevExpress): the ribbon at the top of a
// form, drawn with Windows Forms: a tool strip with the application menu above a tab per visible
// page, whose tool strip holds the page's groups. A button without caption shows the caption of
// its group (the stand-in has no images).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Panel, ISupportInitialize
    {
        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 100;
            ExpandCollapseItem = new BarButtonItem();
            Items = new List<BarItem>();
            Pages = new List<RibbonPage>();
            Toolbar = new RibbonQuickAccessToolbar();
        }

        public object ApplicationButtonDropDownControl { get; set; }

        public BarButtonItem ExpandCollapseItem { get; private set; }

        public object Images { get; set; }

        public List<BarItem> Items { get; private set; }

        public int MaxItemId { get; set; }

        public List<RibbonPage> Pages { get; private set; }

        public RibbonControlStyle RibbonStyle { get; set; }

        public DefaultBoolean ShowApplicationButton { get; set; }

        public DefaultBoolean ShowFullScreenButton { get; set; }

        public bool ShowToolbarCustomizeItem { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        public RibbonQuickAccessToolbar Toolbar { get; private set; }

        public void BeginInit()
        {
        }

        /// <summary>Builds the Windows Forms controls once the designer has set everything.</summary>
        public void EndInit()
        {
            Controls.Clear();

            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (RibbonPage page in Pages)
            {
                if (!page.Visible)
                    continue;

                var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    if (strip.Items.Count > 0)
                        strip.Items.Add(new ToolStripSeparator());
                    group.ItemLinks.AddToolStripItems(strip.Items, false, group.Text);
                }

                var tab = new TabPage(page.Text);
                tab.Controls.Add(strip);
                tabs.TabPages.Add(tab);
            }
            Controls.Add(tabs);

            var menu = ApplicationButtonDropDownControl as ApplicationMenu;
            if (menu != null && ShowApplicationButton != DefaultBoolean.False)
            {
                var menuStrip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
                var button = new ToolStripDropDownButton("\u2261");
                menu.ItemLinks.AddToolStripItems(button.DropDownItems, true, string.Empty);
                menuStrip.Items.Add(button);
                Controls.Add(menuStrip);
            }

            if (StatusBar != null)
                StatusBar.CreateItems();
        }
    }
}
