using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column whose value functions give and take; with a ButtonAction a click on its cell runs that action with the row's object.</summary>
    public class UnboundGridColumn : GridColumn
    {
        private readonly Func<object, object> m_getValue;
        private readonly Action<object, object> m_setValue;

        public UnboundGridColumn(string name, string caption, Type dataType, Func<object, object> getValue, Action<object, object> setValue)
            : base(name, caption, dataType)
        {
            m_getValue = getValue;
            m_setValue = setValue;
        }

        public Action<object> ButtonAction { get; set; }

        public override object GetValue(object data)
        {
            return m_getValue(data);
        }

        public override void SetValue(object data, object value)
        {
            m_setValue(data, value);
        }

        internal override bool HandlesClick
        {
            get { return ButtonAction != null; }
        }

        internal override void OnClick(object data)
        {
            ButtonAction(data);
        }
    }
}
