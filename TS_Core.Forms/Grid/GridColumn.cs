using System;
using System.ComponentModel;
using System.Globalization;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// A column of a ctrlDataClassGrid: shows the property Name of each row object (formatted with
    /// Format) under Caption, and writes edited text back through the property's type converter.
    /// </summary>
    public class GridColumn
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

        public GridColumn(string name, string caption, Type dataType, int width) : this(name, caption, dataType)
        {
            Width = width;
        }

        public string Name { get; private set; }

        public string Caption { get; private set; }

        public Type DataType { get; private set; }

        /// <summary>The width in pixels; -1 for the grid's default.</summary>
        public int Width { get; set; }

        public bool Visible { get; set; }

        public bool AllowEditing { get; set; }

        public string Format { get; set; }

        /// <summary>The text the cell of the row object shows.</summary>
        public virtual string GetText(object item)
        {
            object value = GetValue(item);
            if (value == null)
                return string.Empty;
            IFormattable formattable = value as IFormattable;
            return formattable != null && !string.IsNullOrEmpty(Format) ? formattable.ToString(Format, CultureInfo.CurrentCulture) : value.ToString();
        }

        /// <summary>Writes the edited text to the row object; an empty text writes null where the type allows it.</summary>
        public virtual void SetText(object item, string text)
        {
            PropertyDescriptor property = GetProperty(item);
            object value = string.IsNullOrEmpty(text) && !property.PropertyType.IsValueType || string.IsNullOrEmpty(text) && Nullable.GetUnderlyingType(property.PropertyType) != null
                ? null
                : property.Converter.ConvertFromString(null, CultureInfo.CurrentCulture, text);
            property.SetValue(item, value);
        }

        /// <summary>Called when the user clicks the cell of the row object.</summary>
        public virtual void OnClick(object item)
        {
        }

        protected object GetValue(object item)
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
