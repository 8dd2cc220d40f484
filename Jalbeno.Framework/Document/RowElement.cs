using System;

namespace Jalbeno.Framework.Document
{
    /// <summary>A table row; a negative height sizes the row to its content.</summary>
    public class RowElement : Element
    {
        internal readonly CellElement[] OwnCells;

        public RowElement(TableElement table) : base(table.Doc)
        {
            Table = table;
            RowHeight = -1;
            Cells = new ElementCollection<CellElement>(this);
            OwnCells = new CellElement[table.Cols.Count];
            for (int i = 0; i < OwnCells.Length; i++)
            {
                OwnCells[i] = new CellElement(this, i);
                Cells.Add(OwnCells[i]);
            }
        }

        /// <summary>A row of the table with as many cells as given (the document is the table's).</summary>
        public RowElement(TsDocument document, int cellCount, TableElement table) : base(document)
        {
            Table = table;
            RowHeight = -1;
            Cells = new ElementCollection<CellElement>(this);
            OwnCells = new CellElement[cellCount];
            for (int i = 0; i < OwnCells.Length; i++)
            {
                OwnCells[i] = new CellElement(this, i);
                Cells.Add(OwnCells[i]);
            }
        }

        public TableElement Table { get; private set; }

        public int Index
        {
            get { return Table.Rows.IndexOf(this); }
        }

        public ElementCollection<CellElement> Cells { get; private set; }
        /// <summary>Height in millimeters; below 0 the row takes the height of its content.</summary>
        public double RowHeight { get; set; }
        /// <summary>Least height in millimeters (0: none).</summary>
        public double MinRowHeight { get; set; }

        /// <summary>Takes the row out of its table.</summary>
        public void Remove()
        {
            Table.Rows.Remove(this);
        }

        public override Type Renderer
        {
            get { return typeof(ITableElementRenderer); }
        }
    }
}
