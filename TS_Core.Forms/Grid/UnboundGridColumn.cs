using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// A column whose value the getter gives from the row object and the setter writes (none: the
    /// column cannot be edited). With LookupConfigurationData the edited text picks one of its
    /// values; OnClick is called with the row object of a clicked cell.
    /// </summary>
    public class UnboundGridColumn : GridColumn
    {
        private readonly Func<object, object> m_getter;
        private readonly Action<object, object> m_setter;

        public UnboundGridColumn(string name, string caption, Type dataType, Func<object, object> getter)
            : this(name, caption, dataType, getter, null)
        {
        }

        public UnboundGridColumn(string name, string caption, Type dataType, Func<object, object> getter, Action<object, object> setter)
            : base(name, caption, dataType)
        {
            m_getter = getter;
            m_setter = setter;
            AllowEditing = setter != null;
        }

        public GridColumnLookupConfiguration LookupConfigurationData { get; set; }

        public Action<object> OnClick { get; set; }

        public override string GetText(object item)
        {
            object value = GetValue(item);
            if (LookupConfigurationData != null)
                return LookupConfigurationData.GetText(item, value);
            return FormatValue(value);
        }

        public override void SetText(object item, string text)
        {
            if (m_setter == null)
                return;
            if (LookupConfigurationData != null)
            {
                object choice;
                if (LookupConfigurationData.TryGetValue(item, text, out choice))
                    m_setter(item, choice);
                return;
            }
            m_setter(item, ConvertText(DataType, TypeDescriptor.GetConverter(DataType), text));
        }

        public override void PerformClick(object item)
        {
            if (OnClick != null)
                OnClick(item);
        }

        protected override object GetValue(object item)
        {
            return m_getter(item);
        }
    }
}
