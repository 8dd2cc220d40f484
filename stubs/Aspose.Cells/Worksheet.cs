// Stand-in for Aspose.Cells (not to be had): a sheet on a ClosedXML worksheet.
using ClosedXML.Excel;
using Aspose.Cells.Drawing;

namespace Aspose.Cells
{
    public class Worksheet
    {
        internal readonly IXLWorksheet Xl;

        internal Worksheet(Workbook workbook, IXLWorksheet xl)
        {
            Xl = xl;
            Cells = new Cells(this);
            PageSetup = new PageSetup(xl);
            Comments = new CommentCollection(this);
            TextBoxes = new TextBoxCollection(this);
            HorizontalPageBreaks = new HorizontalPageBreakCollection(xl);
            ActiveCell = "A1";
        }

        public string Name
        {
            get { return Xl.Name; }
            set { Xl.Name = value; }
        }

        public Cells Cells { get; private set; }
        public PageSetup PageSetup { get; private set; }
        public CommentCollection Comments { get; private set; }
        public TextBoxCollection TextBoxes { get; private set; }
        public HorizontalPageBreakCollection HorizontalPageBreaks { get; private set; }
        /// <summary>Name of the active cell, e.g. "A1".</summary>
        public string ActiveCell { get; set; }

        public void AutoFitRow(int row)
        {
            Xl.Row(row + 1).AdjustToContents();
        }

        public void AutoFitColumn(int column)
        {
            Xl.Column(column + 1).AdjustToContents();
        }

        /// <summary>Keeps freezedRows rows and freezedColumns columns in view.</summary>
        public void FreezePanes(int row, int column, int freezedRows, int freezedColumns)
        {
            // The row and column arguments are ignored here. Aspose.Cells uses them as the
            // top-left cell of the scrolling area.
            Xl.SheetView.FreezeRows(freezedRows);
            Xl.SheetView.FreezeColumns(freezedColumns);
        }
    }
}
