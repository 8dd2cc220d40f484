using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// A column of a ctrlDataClassGrid: shows the property Name of each row object (formatted with
    /// Format, or the entry of DataMap for the value) under Caption, and writes edited text back
    /// through the property's type converter. FontStyleAndColor may color a row's cell.
    /// </summary>
    public class GridColumn : IGridColumn
    {
        public GridColumn(string name, string caption, Type dataType)
        {
            Name = name;
            Caption = caption;
            DataType = dataType;
            Width = -1;
            Visible = true;
            AllowEditing = true;
        }

        public GridColumn(string name, string caption, Type dataType, int width)
            : this(name, caption, dataType)
        {
            Width = width;
        }

        protected GridColumn()
            : this(null, null, typeof(object))
        {
        }

        public string Name { get; set; }

        public string Caption { get; set; }

        public Type DataType { get; set; }

        /// <summary>The width in pixels; -1 for the grid's default.</summary>
        public int Width { get; set; }

        public bool Visible { get; set; }

        public bool AllowEditing { get; set; }

        public string Format { get; set; }

        /// <summary>The texts of values: a value found here shows its entry.</summary>
        public IDictionary DataMap { get; set; }

        /// <summary>The colors of the cell of a row object; null for the grid's own.</summary>
        public Func<object, FontStyleAndColor?> FontStyleAndColor { get; set; }

        /// <summary>The text the cell of the row object shows.</summary>
        public virtual string GetText(object item)
        {
            return FormatValue(GetValue(item));
        }

        /// <summary>Writes the edited text to the row object; an empty text writes null where the type allows it.</summary>
        public virtual void SetText(object item, string text)
        {
            PropertyDescriptor property = GetProperty(item);
            property.SetValue(item, ConvertText(property.PropertyType, property.Converter, text));
        }

        /// <summary>Called when the user clicks the cell of the row object.</summary>
        public virtual void PerformClick(object item)
        {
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

        protected virtual object GetValue(object item)
        {
            PropertyDescriptor property = GetProperty(item);
            return property == null ? null : property.GetValue(item);
        }

        protected PropertyDescriptor GetProperty(object item)
        {
            return item == null ? null : TypeDescriptor.GetProperties(item)[Name];
        }
    }
}
