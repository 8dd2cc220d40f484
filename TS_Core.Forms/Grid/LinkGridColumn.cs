using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column of links: each cell shows the link text, and a click on it runs the action with the row's object.</summary>
    public class LinkGridColumn : GridColumn
    {
        private readonly Action<object> m_click;
        private readonly string m_linkText;

        public LinkGridColumn(string name, string caption, Type dataType, int width, Action<object> click, string linkText)
            : base(name, caption, dataType, width)
        {
            m_click = click;
            m_linkText = linkText;
            AllowEditing = false;
        }

        public override object GetValue(object data)
        {
            return m_linkText;
        }

        public override void SetValue(object data, object value)
        {
        }

        internal override bool HandlesClick
        {
            get { return true; }
        }

        internal override void Click(object data)
        {
            m_click(data);
        }
    }
}
