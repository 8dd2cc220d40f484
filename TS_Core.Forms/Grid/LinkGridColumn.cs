using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column whose cells show a link text; a click on one calls the action with the row object.</summary>
    public class LinkGridColumn : GridColumn
    {
        private readonly Action<object> m_action;
        private readonly string m_linkText;

        public LinkGridColumn(string name, string caption, Type dataType, int width, Action<object> action, string linkText)
            : base(name, caption, dataType)
        {
            Width = width;
            AllowEditing = false;
            m_action = action;
            m_linkText = linkText;
        }

        public override string GetText(object item)
        {
            return m_linkText;
        }

        public override void PerformClick(object item)
        {
            m_action(item);
        }
    }
}
