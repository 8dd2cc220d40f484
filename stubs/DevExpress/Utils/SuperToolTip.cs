// Stand-in for DevExpress.Utils.SuperToolTip (DevExpress): a tooltip made of text items.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Utils
{
    public class SuperToolTip
    {
        public SuperToolTip()
        {
            Items = new List<ToolTipItem>();
        }

        public List<ToolTipItem> Items { get; private set; }

        internal string Text
        {
            get { return string.Join(Environment.NewLine, Items.Select(i => i.Text)); }
        }
    }
}
