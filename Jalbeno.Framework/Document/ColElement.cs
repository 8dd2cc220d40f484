using System;
using System.Linq;

namespace Jalbeno.Framework.Document
{
    /// <summary>A table column: width in millimeters and an optional sum below the table.</summary>
    public class ColElement : Element
    {
        public ColElement(TableElement table) : base(table.Doc)
        {
            Table = table;
            ColWidth = 20;
        }

        public TableElement Table { get; private set; }

        public int Index
        {
            get { return Table.Cols.IndexOf(this); }
        }

        public double ColWidth { get; set; }

        /// <summary>.NET format of the column's values (e.g. "N2"); a cell's own format comes first.</summary>
        public string FormatString { get; set; }
        public bool ColAutoWidth { get; set; }
        /// <summary>A sum row under the table adds up the column's numbers.</summary>
        public bool WithSum { get; set; }
        /// <summary>Text of the sum row in columns without a sum.</summary>
        public string SumHeader { get; set; }

        /// <summary>Sum of the column's numeric cell values.</summary>
        public object Sum
        {
            get
            {
                decimal sum = 0;
                foreach (RowElement row in Table.Rows)
                {
                    CellElement cell = row.Cells[Index];
                    if (cell.Row == row && IsNumber(cell.Value))
                        sum += Convert.ToDecimal(cell.Value);
                }
                return sum;
            }
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is decimal || value is double || value is float;
        }

        public override Type Renderer
        {
            get { return typeof(ITableElementRenderer); }
        }
    }
}
