using System;
using System.ComponentModel;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// A column of a data class grid: the property Name of the rows' objects (a path "A.B" reads
    /// through objects), its caption, type, width, format and alignment, whether it can be edited, and
    /// the font and colours a row gets from FontStyleAndColor.
    /// </summary>
    public class GridColumn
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

        public string Name { get; private set; }

        public string Caption { get; set; }

        public Type DataType { get; private set; }

        public int Width { get; set; }

        public string Format { get; set; }

        public TextAlignEnum TextAlign { get; set; }

        public bool AllowEditing { get; set; }

        public bool Visible { get; set; }

        /// <summary>The font and colours of the cell of a row's object; null keeps the grid's.</summary>
        public Func<object, FontStyleAndColor?> FontStyleAndColor { get; set; }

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

        /// <summary>Whether a click on the column's cell runs the column's action instead of editing.</summary>
        internal virtual bool HandlesClick
        {
            get { return false; }
        }

        internal virtual void OnClick(object data)
        {
        }
    }
}
