/*
 * Prints a C1FlexGrid page by page through a PrintDocument's PrintPage event. m_nextRow carries
 * the first data row still to print from one page to the next. It is reset in BeginPrint, so a
 * document can be printed or previewed more than once. Each page repeats the header and the fixed
 * rows, then fills with visible rows until the next one would cross the bottom margin.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Core
{
    /// <summary>Prints a grid: its visible columns and rows as a table of their texts, the page header above, on as many pages as needed.</summary>
    public class C1FlexGridPrintable
    {
        private readonly C1FlexGrid m_grid;
        /// <summary>
        /// Index of the next scrollable row to print: zero at the start, and past the fixed rows
        /// after the first page.
        /// </summary>
        private int m_nextRow;

        public C1FlexGridPrintable(C1FlexGrid grid)
        {
            m_grid = grid;
            PrintInfo = new GridPrintInfo();
        }

        public GridPrintInfo PrintInfo { get; private set; }

        /// <summary>The settings of a grid printout.</summary>
        public class GridPrintInfo
        {
            public bool ShowOptionsDialog { get; set; }

            public string PageHeader { get; set; }

            public bool Landscape { get; set; }
        }

        public PrintDocument CreateDocument()
        {
            var document = new PrintDocument();
            document.DefaultPageSettings.Landscape = PrintInfo.Landscape;
            // Reset on every print run, so each run starts again at the first row.
            document.BeginPrint += (s, e) => m_nextRow = 0;
            document.PrintPage += PrintPage;
            return document;
        }

        public void PrintPreview()
        {
            using (PrintDocument document = CreateDocument())
            using (var preview = new PrintPreviewDialog { Document = document, Width = 900, Height = 700 })
            {
                preview.ShowDialog();
            }
        }

        public void Print()
        {
            using (PrintDocument document = CreateDocument())
                document.Print();
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Font font = m_grid.Font;
            float y = e.MarginBounds.Top;
            if (!string.IsNullOrEmpty(PrintInfo.PageHeader))
            {
                using (var bold = new Font(font, FontStyle.Bold))
                    e.Graphics.DrawString(PrintInfo.PageHeader, bold, Brushes.Black, e.MarginBounds.Left, y);
                // The header takes two line heights.
                y += font.GetHeight(e.Graphics) * 2;
            }
            int visibleWidth = 0;
            for (int c = 0; c < m_grid.Cols.Count; c++)
                if (m_grid.Cols[c].Visible) visibleWidth += m_grid.Cols[c].WidthDisplay;
            // Columns shrink to fit the margin width but never grow; for example, visible columns
            // totalling 1300 in a margin 650 wide give 0.5. With no visible columns the scale
            // stays at 1.
            float scale = visibleWidth == 0 ? 1 : Math.Min(1f, e.MarginBounds.Width / (float)visibleWidth);
            // Each row is the font height plus four units of padding.
            float rowHeight = font.GetHeight(e.Graphics) + 4;
            // The fixed rows head every page.
            for (int r = 0; r < m_grid.Rows.Fixed && r < m_grid.Rows.Count; r++, y += rowHeight)
                DrawRow(e.Graphics, r, e.MarginBounds.Left, y, scale, rowHeight, font);
            // Never starts inside the fixed rows, which were just drawn above.
            int row = Math.Max(m_nextRow, m_grid.Rows.Fixed);
            for (; row < m_grid.Rows.Count && y + rowHeight <= e.MarginBounds.Bottom; row++)
            {
                // Hidden rows are skipped and take no space.
                if (!m_grid.Rows[row].Visible)
                    continue;
                DrawRow(e.Graphics, row, e.MarginBounds.Left, y, scale, rowHeight, font);
                y += rowHeight;
            }
            m_nextRow = row;
            // More pages follow while rows are left, hidden ones included.
            e.HasMorePages = row < m_grid.Rows.Count;
        }

        private void DrawRow(Graphics g, int row, float x, float y, float scale, float height, Font font)
        {
            for (int c = 0; c < m_grid.Cols.Count; c++)
            {
                if (!m_grid.Cols[c].Visible)
                    continue;
                float width = m_grid.Cols[c].WidthDisplay * scale;
                var cell = new RectangleF(x, y, width, height);
                g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                // Text is cut at the cell edge with an ellipsis and never wraps.
                g.DrawString(m_grid.GetDataDisplay(row, c), font, Brushes.Black, cell, new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap });
                x += width;
            }
        }
    }
}
