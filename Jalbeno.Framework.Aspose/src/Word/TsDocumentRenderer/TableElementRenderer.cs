/*
 * Renders a TableElement as a Word table appended at the end of the document, writing one builder
 * row per row element. Render may first append a temporary sum row to the element. It then walks
 * rows and cells, setting width, padding, orientation, borders, shading and keep flags on the
 * builder before filling each cell. The sum row is removed from the element again afterwards.
 * Cells with child elements are filled through renderers from a RendererFactory on the same
 * document, and text-element children become text-box shapes. Vertical merges are applied last,
 * once the Word table exists.
 */
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.Framework.Document;
using Jalbeno.Framework.Enums;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Aspose.Word.TsDocumentRenderer
{
    using Document = global::Aspose.Words.Document;

    internal class TableElementRenderer : ITableElementRenderer
    {
        private readonly Document m_doc;

        public TableElementRenderer(Document doc)
        {
            this.m_doc = doc;
        }

        #region ITableElementRenderer Members

        public void Render(IElement element)
        {
            if (!(element is TableElement))
                throw new ArgumentException("element ist nicht vom Typ TableElement");

            // A separate factory over the same document supplies renderers for child elements of
            // cells. Creating it may remove an empty first body paragraph.
            RendererFactory rendererFactory = new RendererFactory(m_doc);

            TableElement tableElement = element as TableElement;

            // Changes the element itself: if any column has WithSum, a row is appended here and
            // removed again after all rows are written.
            bool withSumRow = AddSumRow(tableElement);

            DocumentBuilder db = new DocumentBuilder(m_doc);
            db.MoveToDocumentEnd();

            // A table without rows inserts nothing at all.
            if (tableElement.Rows.Count == 0)
                return;

            // A cell spanning rows is the same CellElement in every row it covers, so this set
            // ensures its content is filled only the first time it is met.
            HashSet<CellElement> allreadyRenderedVerticalMergedCells = new HashSet<CellElement>();
            Table wordTable = db.StartTable();

            for (int i = 0; i < tableElement.Rows.Count; i++)
            {
                bool isLast;
                bool isPartOfGroup = IsPartOfRowGroup(tableElement, i, out isLast);

                RowElement tableElementRow = tableElement.Rows[i];
                int noColSpanRows = 1; // Bei diesen Zellen folgt nach dem Zählen die Erhöhung, damit deshalb bei 1 beginnen! ; ColSpan -1;

                foreach (CellElement cellElement in tableElementRow.Cells)
                {
                    // Die entsprechenden Zellen evtl überspringen
                    if (noColSpanRows > 1)
                    {
                        // Skips the cells covered by the last spanned cell. A cell with ColSpan 3
                        // sets the counter to 3, the next two cells lower it to 2 and 1 and are
                        // skipped, and the cell after them is drawn again.
                        noColSpanRows--;
                        continue;
                    }

                    // Anzahl der ColspanRows merken
                    noColSpanRows = cellElement.ColSpan;

                    // Zellbreite fixieren für Zellen, die mehrere Spalten haben
                    double colWidth = cellElement.Width;
                    // The widths of the spanned columns are added in millimetres. For example,
                    // ColSpan 2 at ColIndex 1 adds Cols[2].ColWidth to the cell's own width.
                    if (cellElement.ColSpan > 1)
                    {
                        for (int j = 1; j < cellElement.ColSpan; j++)
                        {
                            colWidth += cellElement.Row.Table.Cols[cellElement.ColIndex + j].ColWidth;
                        }
                    }

                    Cell wordCell = db.InsertCell();

                    // Inside a row group every row except the last keeps with the next, so Word
                    // holds the group together on one page.
                    db.ParagraphFormat.KeepTogether = isPartOfGroup;
                    db.ParagraphFormat.KeepWithNext = isPartOfGroup && !isLast;

                    // For auto-width columns no width is set, so the builder's width from the
                    // previous cell stays in effect.
                    if (!cellElement.Col.ColAutoWidth)
                    {
                        // Zellenbreite
                        db.CellFormat.Width = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(colWidth);
                        db.CellFormat.WrapText = true;
                        // Fixed widths only hold if Word may not auto-fit the row.
                        db.RowFormat.AllowAutoFit = false;
                    }

                    // Tabstops !?! werden hier nur für die Zelle wirksam sein
                    foreach (Tabstop tab in cellElement.Tabstops)
                        db.ParagraphFormat.TabStops.Add(WordTools.CreateTabStop(tab));

                    // Zellenhintergrund
                    db.CellFormat.Shading.BackgroundPatternColor = cellElement.Format.BackColor;

                    // Zellenausrichtung
                    db.CellFormat.VerticalAlignment = ConvertVAlignToVerticalCellAlignment(cellElement.Format.VerticalAlignment);

                    // Text Ausrichtung
                    db.ParagraphFormat.Alignment = WordTools.TSFormatAlignToParagraphAlign(cellElement.Format.HorizontalAlignment);

                    // Cell Margins Oben, Links
                    db.CellFormat.TopPadding = tableElement.CellMargings.Top;
                    // Padding values are used as given, without millimetre conversion.
                    db.CellFormat.LeftPadding = tableElement.CellMargings.Left;
                    db.CellFormat.BottomPadding = tableElement.CellMargings.Bottom;

                    // Textausrichtung (für Spaltenbeschriftungen nützlich)

                    db.CellFormat.Orientation = GetOrientationByTextAngle(cellElement);

                    // und rechts - wird eingezogen, wenn Text angewinkelt wird oder rechts ausgerichtet ist
                    if (cellElement.Format.HorizontalAlignment == HAlign.Right || db.CellFormat.Orientation != TextOrientation.Horizontal)
                    {
                        // Right-aligned or rotated text gets 2.0 extra right padding in the
                        // margin's own unit; for example, a right margin of 1.5 becomes 3.5.
                        db.CellFormat.RightPadding = tableElement.CellMargings.Right + 2.0;
                    }
                    else
                    {
                        db.CellFormat.RightPadding = tableElement.CellMargings.Right;
                    }

                    // Borders Setzen
                    ApplyCellBorders(cellElement, db);

                    // RowSpan
                    if (cellElement.RowSpan > 1)
                    {
                        // Later rows covered by a spanned cell still get an empty, formatted Word
                        // cell, and ApplyRowSpanMerges merges it into the first one afterwards.
                        if (allreadyRenderedVerticalMergedCells.Contains(cellElement))
                            continue;

                        allreadyRenderedVerticalMergedCells.Add(cellElement);
                    }

                    // Zelleninhalt füllen
                    FillCell(rendererFactory, tableElement, db, cellElement, wordCell);
                }

                // Zeilenhöhe
                if (tableElementRow.RowHeight > -1)
                {
                    // Any height above -1 is fixed exactly; for example, 10 mm becomes about 28.35
                    // pt.
                    db.RowFormat.Height = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(tableElementRow.RowHeight);
                    db.RowFormat.HeightRule = HeightRule.Exactly;
                }
                else
                {
                    db.RowFormat.Height = 0;
                    db.RowFormat.HeightRule = HeightRule.Auto;
                }

                // A positive MinRowHeight overrides the setting above with an at-least height,
                // even when an exact RowHeight was given.
                if (tableElementRow.MinRowHeight > 0)
                {
                    db.RowFormat.Height = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(tableElementRow.MinRowHeight);
                    db.RowFormat.HeightRule = HeightRule.AtLeast;
                }

                // Nicht über 2 Seiten brechen...
                db.RowFormat.AllowBreakAcrossPages = false;

                db.EndRow();
            }

            if (withSumRow)
            {
                // Only the element row is removed; the Word sum row stays in the table.
                tableElement.Rows[tableElement.Rows.Count - 1].Remove();
            }

            for (int i = 0; i < tableElement.HeaderRowCount; i++)
            {
                // The first HeaderRowCount rows are marked to repeat as heading rows.
                wordTable.Rows[i].RowFormat.HeadingFormat = true;
            }

            db.EndTable();

            if (wordTable.Rows.Count > 1)
            {
                // FixedColumnWidths keeps the per-cell widths set above.
                wordTable.AllowAutoFit = false;
            }
            wordTable.AutoFit(AutoFitBehavior.FixedColumnWidths);


            // Merging runs after EndTable because it addresses the finished Word rows and cells by
            // index.
            ApplyRowSpanMerges(tableElement, wordTable);
        }

        /// <summary>
        /// Uses two indices per row. tscolIndex steps over element cells by ColSpan, and tbcolIndex
        /// counts Word cells, since Render inserted one Word cell per spanned group. For example,
        /// element cells with ColSpan 2 then 1 sit at element indices 0 and 2 but at Word cells 0
        /// and 1. The first row that meets a spanned cell marks it First and later rows mark it
        /// Previous.
        /// </summary>
        private static void ApplyRowSpanMerges(TableElement tableElement, Table table)
        {
            // RowSpan Mergen
            HashSet<CellElement> allreadyRenderedVerticalMergedCells = new HashSet<CellElement>();
            foreach (RowElement row in tableElement.Rows)
            {
                int tscolIndex = 0;
                int tbcolIndex = 0;

                while (tscolIndex < row.Cells.Count)
                {
                    CellElement cell = row.Cells[tscolIndex];
                    if (cell.RowSpan > 1)
                    {
                        if (!allreadyRenderedVerticalMergedCells.Contains(cell))
                        {
                            table.Rows[row.Index].Cells[tbcolIndex].CellFormat.VerticalMerge = CellMerge.First;
                            allreadyRenderedVerticalMergedCells.Add(cell);
                        }
                        else
                        {
                            table.Rows[row.Index].Cells[tbcolIndex].CellFormat.VerticalMerge = CellMerge.Previous;
                        }
                    }

                    tscolIndex += cell.ColSpan;
                    tbcolIndex++;
                }
            }
        }
    
        /// <summary>
        /// Returns whether the row at index lies in a group, taking the first group whose range
        /// from StartIndex to StartIndex+Length-1 contains it. For example, StartIndex 3 with
        /// Length 2 covers rows 3 and 4, and isLast is true only for 4. Rows outside every group
        /// give false with isLast false.
        /// </summary>
        private bool IsPartOfRowGroup(TableElement tableElement, int index, out bool isLast)
        {
            isLast = false;
            if (tableElement.RowGroups.Count <= 0)
                return false;
            
            var rowGroup = tableElement.RowGroups.FirstOrDefault(rg => rg.StartIndex <= index && index < rg.StartIndex + rg.Length);

            if (rowGroup == null)
                return false;
            else 
                isLast = (index == rowGroup.StartIndex + rowGroup.Length -1);


            return true;
        }
        /// <summary>
        /// Only the sign of the angle counts: positive turns text upward and negative turns it
        /// downward.
        /// </summary>
        private static TextOrientation GetOrientationByTextAngle(CellElement cell)
        {
            if (cell.TextAngle > 0)
                return TextOrientation.Upward;
            else if (cell.TextAngle < 0)
                return TextOrientation.Downward;

            return TextOrientation.Horizontal;
        }

        /// <summary>
        /// Without child elements the cell text is split into lines, and every line after the first
        /// starts a new paragraph through Writeln.
        /// </summary>
        private void FillCell(RendererFactory renderFact, TableElement table, DocumentBuilder builder, CellElement cell, Cell wordc)
        {
            if (cell.ChildElements != null && cell.ChildElements.Count > 0)
            {
                FillCellWithElements(renderFact, cell, wordc, builder);
            }
            else
            {
                // The literal two-character sequences \n and \t are first turned into a line break
                // and a tab. For example, "A\nB" becomes the lines A and B.
                string[] lines = cell.Text.Replace(@"\n", Environment.NewLine).Replace(@"\t", ControlChar.Tab).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                bool firstLine = true;
                foreach (string line in lines)
                {
                    if (!firstLine)
                        builder.Writeln();
                    firstLine = false;

                    builder.ParagraphFormat.Shading.BackgroundPatternColor = cell.Format.BackColor;

                    if (line != String.Empty)
                    {
                        // The back color is left out because cell and paragraph shading already
                        // carry it.
                        RendererFactory.FontToAsposeWordFont(builder.Font, cell.Format, table.Doc, false);
                        builder.Write(line);
                    }
                    else
                    {
                        // An empty line still gives its paragraph mark the cell's font, so the
                        // blank line takes the cell's font size.
                        RendererFactory.FontToAsposeWordFont(builder.CurrentParagraph.ParagraphBreakFont, cell.Format, table.Doc, false);
                    }
                }
            }
        }

        /// <summary>
        /// Clears the Word cell and rebuilds it from the cell's child elements. Each TextElement
        /// with positive height becomes a text box placed by its millimetre size and position. All
        /// other children are rendered through TmpPara straight into the cell. Finally every
        /// paragraph gets the cell's tab stops.
        /// </summary>
        private void FillCellWithElements(RendererFactory renderFact, CellElement cell, Cell wordc, DocumentBuilder builder)
        {
            wordc.ChildNodes.Clear();
            Paragraph tmpPara = null;

            var collection = from a in cell.ChildElements.OfType<TextElement>() where a.Size.Height> 0 select a;
            // The list is built once so that the Except below compares against the same elements.
            List<TextElement> textElements = collection as List<TextElement> ?? collection.ToList();

            foreach (TextElement textElement in textElements)
            {
                tmpPara = null;
               
                Shape s = new Shape(m_doc, ShapeType.TextBox);
                foreach (IElement ele in textElement.ChildElements)
                {
                    // Children of the text element become paragraphs inside the shape, each
                    // aligned to the text element's alignment.
                    tmpPara = TmpPara(renderFact, s, ele, tmpPara);
                    if (tmpPara != null)
                        tmpPara.ParagraphFormat.Alignment = WordTools.TSFormatAlignToParagraphAlign(textElement.Format.HorizontalAlignment);
                }

                s.Width = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(textElement.Size.Width);
                s.Height = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(textElement.Size.Height);
                s.Left = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(textElement.Position.X);
                s.Top = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(textElement.Position.Y);
                s.TextBox.InternalMarginBottom = 0;
                s.TextBox.InternalMarginTop = 0;
                s.TextBox.InternalMarginLeft = 0;
                s.TextBox.InternalMarginRight = 0;
                // Ererbt alignment falls back to the cell's horizontal alignment.
                s.HorizontalAlignment = textElement.Format.HorizontalAlignment == HAlign.Ererbt ? GetHAlign(cell.Format.HorizontalAlignment) : GetHAlign(textElement.Format.HorizontalAlignment);

                wordc.CellFormat.TopPadding = 0;
                wordc.CellFormat.LeftPadding = 0;


                // An empty back color means no fill; any other color fills the box. The outline is
                // always off.
                if (textElement.Format.BackColor.ARGBEquals(Color.Empty))
                    s.Filled = false;
                else
                {
                    s.FillColor = textElement.Format.BackColor;
                }
                s.Stroke.On = false;

                wordc.ChildNodes.Add(new Paragraph(this.m_doc));
                // The shape is anchored in the cell's first paragraph.
                wordc.FirstParagraph.AppendChild(s);
            }


            {
                tmpPara = null;

                // This covers everything not placed in a text box, including TextElements with
                // height 0 or less. tmpPara restarts at null so runs do not join a paragraph
                // inside a shape.
                var otherElements = cell.ChildElements.Except(textElements);
                foreach (var textElement in otherElements)
                {
                    tmpPara = TmpPara(renderFact, wordc, textElement, tmpPara);
                }

                {
                    foreach (Paragraph wordPara in wordc.Paragraphs)
                    {
                        foreach (Tabstop tab in cell.Tabstops)
                            wordPara.ParagraphFormat.TabStops.Add(WordTools.CreateTabStop(tab));
                    }

                    // Leaves the builder in the cell's last paragraph so that the next InsertCell
                    // continues after this cell.
                    builder.MoveTo(wordc.LastParagraph);
                }
            }
        }

        /// <summary>
        /// Right and Center map directly; every other value, Ererbt included, gives Left.
        /// </summary>
        private global::Aspose.Words.Drawing.HorizontalAlignment GetHAlign(HAlign horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case HAlign.Right:
                    return global::Aspose.Words.Drawing.HorizontalAlignment.Right;

                case HAlign.Center:
                    return global::Aspose.Words.Drawing.HorizontalAlignment.Center;             
                default:
                    return global::Aspose.Words.Drawing.HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Renders one element with the renderer its Renderer type selects and moves the produced
        /// nodes into parentNode. Paragraph nodes are added unchanged and close the open paragraph.
        /// Run nodes go into the open paragraph tmpPara, which is created when none is open.
        /// Returns the paragraph still open, so the caller can keep appending runs to it. Renderers
        /// that are not IAsposeWordRenderer add nothing.
        /// </summary>
        private Paragraph TmpPara(RendererFactory renderFact, CompositeNode parentNode, IElement ele, Paragraph tmpPara)
        {
            var r = renderFact.GetRenderer(ele.Renderer);
            r.Render(ele);
            if (r is IAsposeWordRenderer)
            {
                foreach (var node in (r as IAsposeWordRenderer).GetNodes())
                {
                    if (node is Paragraph)
                    {
                        parentNode.ChildNodes.Add(node);
                        tmpPara = null;
                    }
                    else if (node is Run)
                    {
                        if (tmpPara == null)
                        {
                            tmpPara = new Paragraph(m_doc);
                            tmpPara.ParagraphFormat.Alignment = WordTools.TSFormatAlignToParagraphAlign(ele.Format.HorizontalAlignment);

                            parentNode.ChildNodes.Add(tmpPara);
                        }

                        // The paragraph mark takes the element's font.
                        WordTools.SetWordFontFont(tmpPara.ParagraphBreakFont, ele.Format.Font);

                        // For example, the text A, B, C with NewLine between them gives three
                        // lines: A and B each close a paragraph, and C stays in the open paragraph
                        // that is returned.
                        var lines = node.GetText().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                        // bis auf die letzte Zeile, die weitere Zeilen enthalten können.
                        for (int i = 0; i < lines.Length - 1; i++)
                        {
                            // Each line is a deep clone of the run, keeping its formatting with
                            // only the text replaced.
                            Run run = (node.Clone(true) as Run);
                            run.Text = lines[i];
                            tmpPara.ChildNodes.Add(run);

                            tmpPara = new Paragraph(this.m_doc);
                            tmpPara.ParagraphFormat.Alignment = WordTools.TSFormatAlignToParagraphAlign(ele.Format.HorizontalAlignment);
                            // A white back color is not applied as shading on the new paragraph.
                            if (!ele.Format.BackColor.ARGBEquals(Color.White))
                            {
                                tmpPara.ParagraphFormat.Shading.BackgroundPatternColor = ele.Format.BackColor;
                            }
                            parentNode.ChildNodes.Add(tmpPara);
                        }

                        // letzte Zeile
                        Run lastRun = (node.Clone(true) as Run);
                        lastRun.Text = lines[lines.Length - 1];
                        tmpPara.ChildNodes.Add(lastRun);
                    }
                }
            }
            return tmpPara;
        }

      


        #endregion ITableElementRenderer Members

        /// <summary>
        /// The sum row is appended only when some column has WithSum. In it, summed columns take
        /// the column's Format and Sum, and the other cells stay as AddNewRow made them.
        /// </summary>
        private static bool AddSumRow(TableElement table)
        {
            bool withSum = table.Cols.Any(col => ((ColElement)col).WithSum);
            if (!withSum)
                return false;

            // Summenzeile hinzufügen
            RowElement lastRow = table.AddNewRow();

            // Summenzellen befüllen
            foreach (CellElement cell in lastRow.Cells)
            {
                if (cell.Col.WithSum)
                {
                    cell.Format = cell.Col.Format;
                    cell.Value = cell.Col.Sum;
                }
            }
            return true;
        }

        /// <summary>
        /// Top and any unlisted value map to Top.
        /// </summary>
        private static CellVerticalAlignment ConvertVAlignToVerticalCellAlignment(VAlign valign)
        {
            switch (valign)
            {
                case VAlign.Center:
                    return CellVerticalAlignment.Center;
                case VAlign.Bottom:
                    return CellVerticalAlignment.Bottom;

                case VAlign.Top:
                default:
                    return CellVerticalAlignment.Top;
            }
        }

        /// <summary>
        /// Each side takes the table's outer border when the cell lies on that edge and the table
        /// border there is not None, and the cell's own border otherwise. A cell is on the right
        /// edge when ColIndex+ColSpan equals the row's cell count; for example, ColIndex 2 with
        /// ColSpan 2 in a 4-cell row. The sum row is still in Rows while cells are drawn, so it is
        /// the one that meets the bottom edge. Widths are converted from millimetres to points.
        /// </summary>
        private static void ApplyCellBorders(CellElement cell, DocumentBuilder db)
        {
            if (cell.ColIndex == 0 && cell.Row.Table.Format.Border.Left.BorderStyle != TsBorder.TsBorderStyle.None)
            {
                db.CellFormat.Borders.Left.Color = cell.Row.Table.Format.Border.Left.Color;
                db.CellFormat.Borders.Left.LineWidth = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(cell.Row.Table.Format.Border.Left.Width);
                db.CellFormat.Borders.Left.LineStyle = ConvertTsBorderStyleToLineStyle(cell.Row.Table.Format.Border.Left.BorderStyle);
            }
            else
            {
                db.CellFormat.Borders.Left.Color = cell.Format.Border.Left.Color;
                db.CellFormat.Borders.Left.LineWidth = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(cell.Format.Border.Left.Width);
                db.CellFormat.Borders.Left.LineStyle = ConvertTsBorderStyleToLineStyle(cell.Format.Border.Left.BorderStyle);
            }



            if (cell.ColIndex + cell.ColSpan == cell.Row.Cells.Count && cell.Row.Table.Format.Border.Right.BorderStyle != TsBorder.TsBorderStyle.None)
            {
                db.CellFormat.Borders.Right.Color = cell.Row.Table.Format.Border.Right.Color;
                db.CellFormat.Borders.Right.LineWidth = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(cell.Row.Table.Format.Border.Right.Width);
                db.CellFormat.Borders.Right.LineStyle = ConvertTsBorderStyleToLineStyle(cell.Row.Table.Format.Border.Right.BorderStyle);
            }
            else
            {
                db.CellFormat.Borders.Right.Color = cell.Format.Border.Right.Color;
                db.CellFormat.Borders.Right.LineWidth = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(cell.Format.Border.Right.Width);
                db.CellFormat.Borders.Right.LineStyle = ConvertTsBorderStyleToLineStyle(cell.Format.Border.Right.BorderStyle);
            }


            if (cell.Row.Index + cell.RowSpan == cell.Row.Table.Rows.Count && cell.Row.Table.Format.Border.Bottom.BorderStyle != TsBorder.TsBorderStyle.None)
            {
                db.CellFormat.Borders.Bottom.Color = cell.Row.Table.Format.Border.Bottom.Color;
                db.CellFormat.Borders.Bottom.LineWidth = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(cell.Row.Table.Format.Border.Bottom.Width);
                db.CellFormat.Borders.Bottom.LineStyle = ConvertTsBorderStyleToLineStyle(cell.Row.Table.Format.Border.Bottom.BorderStyle);
            }
            else
            {
                db.CellFormat.Borders.Bottom.Color = cell.Format.Border.Bottom.Color;
                db.CellFormat.Borders.Bottom.LineWidth = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(cell.Format.Border.Bottom.Width);
                db.CellFormat.Borders.Bottom.LineStyle = ConvertTsBorderStyleToLineStyle(cell.Format.Border.Bottom.BorderStyle);
            }


            if (cell.Row.Index == 0 && cell.Row.Table.Format.Border.Top.BorderStyle != TsBorder.TsBorderStyle.None)
            {
                db.CellFormat.Borders.Top.Color = cell.Row.Table.Format.Border.Top.Color;
                db.CellFormat.Borders.Top.LineWidth = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(cell.Row.Table.Format.Border.Top.Width);
                db.CellFormat.Borders.Top.LineStyle = ConvertTsBorderStyleToLineStyle(cell.Row.Table.Format.Border.Top.BorderStyle);
            }
            else
            {
                db.CellFormat.Borders.Top.Color = cell.Format.Border.Top.Color;
                db.CellFormat.Borders.Top.LineWidth = Jalbeno.Framework.Tools.ts_Convert.MillimetersToPoint(cell.Format.Border.Top.Width);
                db.CellFormat.Borders.Top.LineStyle = ConvertTsBorderStyleToLineStyle(cell.Format.Border.Top.BorderStyle);
            }
        }

        /// <summary>
        /// None and any unlisted style map to no line.
        /// </summary>
        private static LineStyle ConvertTsBorderStyleToLineStyle(TsBorder.TsBorderStyle style)
        {
            switch (style)
            {
                case TsBorder.TsBorderStyle.Single:
                    return LineStyle.Single;

                case TsBorder.TsBorderStyle.Double:
                    return LineStyle.Double;

                case TsBorder.TsBorderStyle.Dotted:
                    return LineStyle.Dot;

                case TsBorder.TsBorderStyle.None:
                default:
                    return LineStyle.None;
            }
        }
    }
}
