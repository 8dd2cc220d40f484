/*
 * Converts a TableElement into a C1 RenderTable and appends it to the print document body. Render
 * first lets AddSumRow append a temporary totals row to the model, then sizes the render table
 * from the model. It walks every grid position and fills each cell at its origin with text, font,
 * colours, borders, alignment and angle. Afterwards the totals row is removed from the model, the
 * width is set to the sum of column widths, and row groups get their page-split behaviour.
 */
namespace Jalbeno.Framework.Forms.C1DocumentRenderer {
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Jalbeno.Framework.Document;
    using C1.C1Preview;
    using Jalbeno.Framework.Enums;
    #endregion

    public class C1TableElementRenderer : ITableElementRenderer {

        #region Fields (1) 

        private C1.C1Preview.C1PrintDocument m_doc;

        #endregion Fields 

        #region Constructors (1) 

        public C1TableElementRenderer(C1.C1Preview.C1PrintDocument doc) {
            m_doc = doc;
        }

        #endregion Constructors 

        #region Methods (7) 

        // Private Methods (7) 

        private bool AddSumRow(TableElement table) {
            // Adds a row only when at least one column has WithSum set. In that row each summed
            // column's cell gets the column's Sum. Returns true when a row was added so that
            // Render can remove it again. Columns are cast to ColElement, so any other column type
            // throws InvalidCastException.
            bool rtn = table.Cols.Where(col => ((ColElement)col).WithSum).Count() > 0;
            if (rtn) {
                RowElement sumrow = table.AddNewRow();
                foreach (CellElement cell in sumrow.Cells) {
                    if (cell.Col.WithSum) { 
                        cell.Value = cell.Col.Sum;
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Uses the format of the cell's first child when the cell has children, and otherwise the
        /// cell's own format. A background that is Empty or White is replaced by a Clone taking the
        /// cell's own BackColor, so the cell's background shows through.
        /// </summary>
        private TsFormat GetCellFont(IElement element) {
            TsFormat rtn = element.Format;
            if (element.ChildElements.Count > 0) {
                rtn = element.ChildElements[0].Format;
            }
            if (rtn.BackColor.Equals(System.Drawing.Color.Empty) || rtn.BackColor.Equals(System.Drawing.Color.White)) {
                rtn = rtn.Clone(element.Format.BackColor);
            }
            return rtn;
        }

        /// <summary>
        /// Child texts are joined with no separator; a cell without children uses its own Text. The
        /// two-character escapes backslash-n and backslash-t then become a line break and a tab, so
        /// a literally typed A\nB renders on two lines.
        /// </summary>
        private string GetCellText(CellElement cellE) {
            string rtnString = string.Empty;

            if (cellE.ChildElements.Count > 0) {
                foreach (IElement element in cellE.ChildElements) {
                    rtnString += element.Text;
                }
            }
            else {
                rtnString = cellE.Text;
            }
            rtnString = rtnString.Replace("\\n", Environment.NewLine);
            rtnString = rtnString.Replace("\\t", "\t");

            return rtnString;
        }

        /// <summary>
        /// Center and Right map directly; Left and any other value give Left.
        /// </summary>
        AlignHorzEnum ConvertHorizontalAlignment(HAlign align) {
            switch (align) {
                case HAlign.Center:
                    return AlignHorzEnum.Center;
                case HAlign.Right:
                    return AlignHorzEnum.Right;
                default:
                    return AlignHorzEnum.Left;
            }
        }

        /// <summary>
        /// Bottom and Center map directly; every other value gives Top.
        /// </summary>
        AlignVertEnum ConvertVerticalAlignment(VAlign valign) {
            switch (valign) {
                case VAlign.Bottom:
                    return AlignVertEnum.Bottom;
                case VAlign.Center:
                    return AlignVertEnum.Center;
                default:
                    return AlignVertEnum.Top;
            }
        }

        /// <summary>
        /// Only Dotted gets a dot pattern and all other styles draw solid. Nothing is never drawn
        /// because SetBorders skips it.
        /// </summary>
        private static System.Drawing.Drawing2D.DashStyle GetC1BorderFromTsBorderLine(TsBorder.TsBorderStyle tsBorder) {
            switch (tsBorder) {
                case TsBorder.TsBorderStyle.Dotted:
                    return System.Drawing.Drawing2D.DashStyle.Dot;
                default:
                    return System.Drawing.Drawing2D.DashStyle.Solid;
            }
        }

        /// <summary>
        /// Edges on the table's outline take the table format's border, and inner edges take the
        /// cell's own border. A cell lies on the bottom edge when Row.Index + RowSpan equals the
        /// row count: in a 5-row table, index 3 with RowSpan 2 gives 5. The right edge is tested
        /// the same way with ColIndex + ColSpan against the row's cell count. Widths are
        /// millimetres, and edges styled Nothing are left unset.
        /// </summary>
        private static void SetBorders(TableCell cell, CellElement cellE) {
            TsBorderLine borderBottom;

            if (cellE.Row.Index + cellE.RowSpan == cellE.Row.Table.Rows.Count) {
                borderBottom = cellE.Row.Table.Format.Border.Bottom;
            }
            else {
                borderBottom = cellE.Format.Border.Bottom;
            }

            TsBorderLine borderTop;
            if (cellE.Row.Index == 0) {
                borderTop = cellE.Row.Table.Format.Border.Top;
            }
            else {
                borderTop = cellE.Format.Border.Top;
            }

            TsBorderLine borderLeft;
            if (cellE.ColIndex == 0) {
                borderLeft = cellE.Row.Table.Format.Border.Left;
            }
            else {
                borderLeft = cellE.Format.Border.Left;
            }

            TsBorderLine borderRight;
            if (cellE.ColIndex + cellE.ColSpan == cellE.Row.Cells.Count) {
                borderRight = cellE.Row.Table.Format.Border.Right;
            }
            else {
                borderRight = cellE.Format.Border.Right;
            }

            LineDef myLine = new LineDef(new Unit(borderBottom.Width, UnitTypeEnum.Millimeter), borderBottom.Color, GetC1BorderFromTsBorderLine(borderBottom.BorderStyle));
            LineDef myLineRight = new LineDef(new Unit(borderRight.Width, UnitTypeEnum.Millimeter), borderRight.Color, GetC1BorderFromTsBorderLine(borderRight.BorderStyle));
            LineDef myLineLeft = new LineDef(new Unit(borderLeft.Width, UnitTypeEnum.Millimeter), borderLeft.Color, GetC1BorderFromTsBorderLine(borderLeft.BorderStyle));
            LineDef myLineTop = new LineDef(new Unit(borderTop.Width, UnitTypeEnum.Millimeter), borderTop.Color, GetC1BorderFromTsBorderLine(borderTop.BorderStyle));

            if (borderBottom.BorderStyle != TsBorder.TsBorderStyle.Nothing) {
                cell.Style.Borders.Bottom = myLine;
            }
            if (borderTop.BorderStyle != TsBorder.TsBorderStyle.Nothing) {
                cell.Style.Borders.Top = myLineTop;
            }
            if (borderLeft.BorderStyle != TsBorder.TsBorderStyle.Nothing) {
                cell.Style.Borders.Left = myLineLeft;
            }
            if (borderRight.BorderStyle != TsBorder.TsBorderStyle.Nothing) {
                cell.Style.Borders.Right = myLineRight;
            }
        }

        #endregion Methods 

        #region ITableElementRenderer Members (1) 

        public void Render(IElement element) {
            // Null also fails the is test and throws ArgumentException.
            if (!(element is TableElement)) {
                throw new ArgumentException("element ist nicht vom Typ TableElement");
            }
            TableElement tableElement = element as TableElement;
            // Must run before the RenderTable is created so that the row count already includes
            // the totals row.
            bool hasSumRow = AddSumRow(tableElement);

            C1.C1Preview.RenderTable renderTable = new C1.C1Preview.RenderTable(tableElement.Rows.Count, tableElement.Cols.Count);
            renderTable.CellStyle.Padding.Left = "0.5mm";
            renderTable.CellStyle.Padding.Top = "0.2mm";
            renderTable.CellStyle.Padding.Bottom = "0.1mm";
            renderTable.CellStyle.Padding.Right = "0.1mm";

            //Überschriften erstellen
            if (tableElement.HeaderRowCount > 0) {
                // The first HeaderRowCount rows repeat at the top of each page.
                renderTable.RowGroups[0, tableElement.HeaderRowCount].Header = TableHeaderEnum.Repeat;
            }
            double renderTableWidth = 0;
            for (int i = 0; i < tableElement.Rows.Count; i++) {
                // A negative RowHeight means automatic height; zero or more is a fixed height in
                // millimetres.
                if (tableElement.Rows[i].RowHeight < 0) {
                    renderTable.Rows[i].SizingMode = TableSizingModeEnum.Auto;
                }
                else {
                    renderTable.Rows[i].Height = new Unit(tableElement.Rows[i].RowHeight, UnitTypeEnum.Millimeter);
                }

                for (int j = 0; j < tableElement.Cols.Count; j++) {
                    // ColumnSizingMode and StretchColumns apply to the whole table and are set
                    // again for each column on every row, so they end up with the value chosen for
                    // the last column.
                    if (tableElement.Cols[j].ColAutoWidth) {
                        renderTable.ColumnSizingMode = TableSizingModeEnum.Auto;
                        renderTable.StretchColumns = StretchTableEnum.Shrink;
                        renderTable.Cols[j].SizingMode = TableSizingModeEnum.Auto;
                    }
                    else {
                        renderTable.ColumnSizingMode = TableSizingModeEnum.Fixed;
                        renderTable.StretchColumns = StretchTableEnum.None;
                        renderTable.Cols[j].SizingMode = TableSizingModeEnum.Fixed;
                        renderTable.Cols[j].Width = new Unit(tableElement.Cols[j].ColWidth, UnitTypeEnum.Millimeter);
                    }

                    TableCell currentCell = renderTable.Cells[i, j];
                    CellElement cellElement = tableElement.Rows[i].Cells[j];
                    // Positions where the stored cell reports a different origin are skipped, so a
                    // spanned cell is written once, at its top-left position, together with its
                    // spans.
                    if (cellElement.ColIndex == j && cellElement.Row.Index == i) {
                        //Text in Zelle
                        currentCell.Text = GetCellText(cellElement);
                        TsFormat cellFont = GetCellFont(cellElement);
                        currentCell.Style.Font = cellFont.Font;
                        if (cellFont.Capitalized) {
                            currentCell.Text = currentCell.Text.ToUpper();
                        }

                        //Colspan
                        currentCell.SpanCols = cellElement.ColSpan;
                        currentCell.CellStyle.WordWrap = cellElement.Format.WordWrap;
                        //Rowspan
                        currentCell.SpanRows = cellElement.RowSpan;
                        currentCell.Style.BackColor = cellFont.BackColor;
                        currentCell.Style.TextColor = cellFont.ForeColor;
                        currentCell.Style.Padding = new Offsets(new Unit(0, UnitTypeEnum.Millimeter));
                        //Borders
                        SetBorders(currentCell, cellElement);

                        currentCell.Style.TextAlignHorz = ConvertHorizontalAlignment(cellElement.Format.HorizontalAlignment);
                        currentCell.Style.TextAlignVert = ConvertVerticalAlignment(cellElement.Format.VerticalAlignment);
                        currentCell.Style.TextAngle = (float)cellElement.TextAngle;
                    }
                }
            }
            if (hasSumRow) {
                // renderTable.Rows.Count - 1 is the totals row's index because the table was sized
                // after that row was added. Removing it restores the model, so rendering again
                // does not stack totals rows.
                tableElement.Rows[renderTable.Rows.Count - 1].Remove();
            }
            // The width sums every column's ColWidth, including the auto-width columns.
            foreach (IElement col in tableElement.Cols) {
                ColElement ce = (ColElement)col;
                renderTableWidth += ce.ColWidth;
            }
            renderTable.Width = new Unit(renderTableWidth, UnitTypeEnum.Millimeter);

            foreach (TableElement.RowGroup rowGroup in tableElement.RowGroups) {
                // Groups marked CanSplit may break across pages; all other groups are kept whole.
                renderTable.RowGroups[rowGroup.StartIndex, rowGroup.Length].SplitBehavior = rowGroup.CanSplit ? SplitBehaviorEnum.Split : SplitBehaviorEnum.KeepWhole;
            }

            m_doc.Body.Children.Add(renderTable);

        }

        #endregion ITableElementRenderer Members 
    }
}
