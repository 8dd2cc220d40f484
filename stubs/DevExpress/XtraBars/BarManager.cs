// Stand-in for DevExpress.XtraBars.BarManager (DevExpress): holds the bar items and dock places of a
// form; its popup menus show the items it holds.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        public BarManager()
        {
            Items = new List<BarItem>();
            DockControls = new List<BarDockControl>();
        }

        public BarManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public List<BarItem> Items { get; private set; }

        public List<BarDockControl> DockControls { get; private set; }

        public Control Form { get; set; }

        public int MaxItemId { get; set; }
    }
}
