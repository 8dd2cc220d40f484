using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Document
{
    /// <summary>
    /// A table cell. A cell spanning columns or rows also stands in the slots it covers, so a
    /// renderer finds the spanning cell there (with its own Row and ColIndex).
    /// </summary>
    public class CellElement : Element
    {
        private object m_value;
        private int m_colSpan = 1;
        private int m_rowSpan = 1;

        public CellElement(RowElement row, int colIndex) : base(row.Doc)
        {
            Row = row;
            ColIndex = colIndex;
            Type = typeof(string);
            Tabstops = new List<Tabstop>();
        }

        public RowElement Row { get; private set; }
        public int ColIndex { get; private set; }

        public ColElement Col
        {
            get { return Row.Table.Cols[ColIndex]; }
        }

        /// <summary>Width of the cell's column in millimeters.</summary>
        public double Width
        {
            get { return Col.ColWidth; }
        }

        /// <summary>The value; its type is kept in <see cref="Type"/>.</summary>
        public object Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                Type = value == null ? typeof(string) : value.GetType();
            }
        }

        public Type Type { get; set; }
        /// <summary>.NET format of the value, e.g. "0.00" or "d".</summary>
        public string FormatString { get; set; }

        /// <summary>Sets a number as the value, shown in the .NET format (e.g. "C", "N2").</summary>
        public void SetNumericValue(double value, string format)
        {
            Value = value;
            FormatString = format;
        }

        /// <summary>The value as text, formatted with <see cref="FormatString"/> (else the column's).</summary>
        public override string Text
        {
            get
            {
                if (m_value == null)
                    return string.Empty;
                var formattable = m_value as IFormattable;
                string format = string.IsNullOrEmpty(FormatString) ? Col.FormatString : FormatString;
                if (formattable != null && !string.IsNullOrEmpty(format))
                    return formattable.ToString(format, null);
                return m_value.ToString();
            }
            set { Value = value; }
        }

        public int ColSpan
        {
            get { return m_colSpan; }
            set { Row.Table.SetSpan(this, value, m_rowSpan); m_colSpan = value; }
        }

        public int RowSpan
        {
            get { return m_rowSpan; }
            set { Row.Table.SetSpan(this, m_colSpan, value); m_rowSpan = value; }
        }

        /// <summary>Angle of the text in degrees (positive upward).</summary>
        public int TextAngle { get; set; }
        public bool IsTextWrapped { get; set; }
        public string CommentText { get; set; }
        public List<Tabstop> Tabstops { get; private set; }

        public override Type Renderer
        {
            get { return typeof(ITableElementRenderer); }
        }
    }
}
