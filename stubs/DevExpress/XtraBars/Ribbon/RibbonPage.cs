// Stand-in for DevExpress.XtraBars.Ribbon.RibbonPage (DevExpress): a tab of the ribbon.
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPage : Component
    {
        public RibbonPage()
        {
            Groups = new List<RibbonPageGroup>();
            Visible = true;
        }

        /// <summary>
        /// This is a plain List here, unlike the RibbonPageGroupCollection in DevExpress.
        /// </summary>
        public List<RibbonPageGroup> Groups { get; private set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public bool Visible { get; set; }
    }
}
