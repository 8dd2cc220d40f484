using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// A column whose value functions give and take (without a setter the column cannot be edited);
    /// with LookupConfigurationData an edited text picks one of its values. With a ButtonAction (or
    /// OnClick) a click on its cell runs that action with the row's object.
    /// </summary>
    public class UnboundGridColumn : GridColumn
    {
        private readonly Func<object, object> m_getValue;
        private readonly Action<object, object> m_setValue;

        public UnboundGridColumn(string name, string caption, Type dataType, Func<object, object> getValue)
            : this(name, caption, dataType, getValue, null)
        {
        }

        public UnboundGridColumn(string name, string caption, Type dataType, Func<object, object> getValue, Action<object, object> setValue)
            : base(name, caption, dataType)
        {
            m_getValue = getValue;
            m_setValue = setValue;
            AllowEditing = setValue != null;
        }

        /// <summary>Called with the row's object of a clicked cell.</summary>
        public Action<object> OnClick { get; set; }

        /// <summary>A column whose value functions also get the column's data (the object the column stands for).</summary>
        public UnboundGridColumn(string name, string caption, Type dataType, Func<object, object, object> getValue, Action<object, object, object> setValue, object colData)
            : this(name, caption, dataType, data => getValue(data, colData), setValue == null ? null : (Action<object, object>)((data, value) => setValue(data, value, colData)))
        {
        }

        public override object GetValue(object data)
        {
            return m_getValue(data);
        }

        public override void SetValue(object data, object value)
        {
            if (m_setValue == null)
                return;
            object choice;
            if (LookupConfigurationData != null && (value == null || value is string))
            {
                if (LookupConfigurationData.TryGetValue(data, (string)value, out choice))
                    m_setValue(data, choice);
                return;
            }
            m_setValue(data, value);
        }

        public override string GetText(object item)
        {
            return LookupConfigurationData != null ? LookupConfigurationData.GetText(item, GetValue(item)) : base.GetText(item);
        }

        public override void SetText(object item, string text)
        {
            if (LookupConfigurationData != null)
                SetValue(item, text);
            else if (m_setValue != null)
                base.SetText(item, text);
        }

        internal override bool HandlesClick
        {
            get { return ButtonAction != null || OnClick != null; }
        }

        internal override void Click(object data)
        {
            (ButtonAction ?? OnClick)(data);
        }
    }
}
