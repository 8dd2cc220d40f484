using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// A column of a data class grid: the property Name of the rows' objects (a path "A.B" reads
    /// through objects), its caption, type, width, format and alignment, whether it can be edited, and
    /// the font and colours a row gets from FontStyleAndColor. GetText gives a cell's text (the entry
    /// of DataMap for the value, else the value formatted with Format); SetText writes an edited text.
    /// </summary>
    public class GridColumn : IGridColumn
    {
        public GridColumn(string name, string caption, Type dataType, int width = -1)
        {
            Name = name;
            Caption = caption;
            DataType = dataType;
            Width = width;
            AllowEditing = true;
            Visible = true;
        }

        protected GridColumn()
            : this(null, null, typeof(object))
        {
        }

        public string Name { get; set; }

        /// <summary>The choices of the column's values (an edited text picks one of them); null for none.</summary>
        public GridColumnLookupConfiguration LookupConfigurationData { get; set; }

        public string Caption { get; set; }

        public Type DataType { get; set; }

        public int Width { get; set; }

        public string Format { get; set; }

        public TextAlignEnum TextAlign { get; set; }

        public bool AllowEditing { get; set; }

        public bool Visible { get; set; }

        /// <summary>The texts the cell's editor offers to choose from, separated by "|"; null: none (a text box).</summary>
        public string ComboList { get; set; }

        /// <summary>The texts of values: a value found here shows its entry.</summary>
        public IDictionary DataMap { get; set; }

        /// <summary>The font and colours of the cell of a row's object; null keeps the grid's.</summary>
        public Func<object, FontStyleAndColor?> FontStyleAndColor { get; set; }

        /// <summary>Run with the row's object when its cell is clicked (instead of editing).</summary>
        public Action<object> ButtonAction { get; set; }

        /// <summary>The note of the cell of a row's object, shown while the mouse rests on it; null: none.</summary>
        public Func<object, string> NoteText { get; set; }

        /// <summary>The note of every cell of the column (sets NoteText).</summary>
        public string ToolTip
        {
            get { return m_toolTip; }
            set
            {
                m_toolTip = value;
                NoteText = data => value;
            }
        }

        private string m_toolTip;

        /// <summary>The value of the column in the row's object.</summary>
        public virtual object GetValue(object data)
        {
            object value = data;
            foreach (string part in Name.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                PropertyDescriptor property = TypeDescriptor.GetProperties(value)[part];
                if (property == null)
                {
                    return null;
                }
                value = property.GetValue(value);
            }
            return value;
        }

        /// <summary>Writes the value into the row's object (the last property of the path).</summary>
        public virtual void SetValue(object data, object value)
        {
            string[] parts = Name.Split('.');
            object target = data;
            for (int i = 0; i < parts.Length - 1 && target != null; i++)
            {
                PropertyDescriptor step = TypeDescriptor.GetProperties(target)[parts[i]];
                target = step == null ? null : step.GetValue(target);
            }
            PropertyDescriptor property = target == null ? null : TypeDescriptor.GetProperties(target)[parts[parts.Length - 1]];
            if (property != null && !property.IsReadOnly)
            {
                property.SetValue(target, value);
            }
        }

        /// <summary>The text the cell of the row's object shows.</summary>
        public virtual string GetText(object item)
        {
            return FormatValue(GetValue(item));
        }

        /// <summary>Writes the edited text into the row's object; an empty text writes null where the type allows it.</summary>
        public virtual void SetText(object item, string text)
        {
            SetValue(item, ConvertText(DataType, TypeDescriptor.GetConverter(DataType), text));
        }

        /// <summary>Called when the user clicks the cell of the row's object: runs the column's action.</summary>
        public virtual void PerformClick(object item)
        {
            if (HandlesClick)
                Click(item);
        }

        /// <summary>Whether a click on the column's cell runs the column's action instead of editing.</summary>
        internal virtual bool HandlesClick
        {
            get { return ButtonAction != null; }
        }

        internal virtual void Click(object data)
        {
            ButtonAction(data);
        }

        /// <summary>The text of a value: its entry of DataMap, else the value formatted with Format.</summary>
        protected string FormatValue(object value)
        {
            if (value == null)
                return string.Empty;
            if (DataMap != null && DataMap.Contains(value))
                return Convert.ToString(DataMap[value], CultureInfo.CurrentCulture);
            IFormattable formattable = value as IFormattable;
            return formattable != null && !string.IsNullOrEmpty(Format) ? formattable.ToString(Format, CultureInfo.CurrentCulture) : value.ToString();
        }

        /// <summary>The value of the text for the type: null for an empty text where the type allows it.</summary>
        protected static object ConvertText(Type type, TypeConverter converter, string text)
        {
            if (string.IsNullOrEmpty(text) && (!type.IsValueType || Nullable.GetUnderlyingType(type) != null))
                return null;
            return converter.ConvertFromString(null, CultureInfo.CurrentCulture, text);
        }
    }
}
