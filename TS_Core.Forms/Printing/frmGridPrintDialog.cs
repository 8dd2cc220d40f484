/*
 * Lets the user choose which visible grid columns to output and whether to preview them, print
 * them or save them as text, and then renders the visible non-fixed rows. The constructor fills
 * the checked list with the visible columns that have a caption and presets the output and
 * orientation from the options. OK runs Output, which either writes tab separated text or drives a
 * PrintDocument whose PrintPage handler pages first down the rows and then across bands of
 * columns. The row and column counters and the measured widths are shared between successive
 * PrintPage calls, so they must be reset before each run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms.Printing
{
    /// <summary>
    /// Prints the visible rows of a grid: the user picks the columns (by caption) and where the
    /// printout goes (a preview, the default printer, or a tab separated text file) and whether it is
    /// printed across the page (landscape); the title (else the header) and the description of the
    /// options head the printout.
    /// </summary>
    public class frmGridPrintDialog : Form
    {
        private readonly C1FlexGrid m_grid;
        private readonly GridPrintOptions m_options;
        private readonly CheckedListBox m_columns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly RadioButton m_view = new RadioButton { Text = "Preview", AutoSize = true };
        private readonly RadioButton m_printer = new RadioButton { Text = "Printer", AutoSize = true };
        private readonly RadioButton m_file = new RadioButton { Text = "File", AutoSize = true };
        private readonly CheckBox m_landscape = new CheckBox { Text = "Landscape", AutoSize = true };
        /// <summary>
        /// Index into the PrintedRows list, not a grid row number, of the next row to draw; it goes
        /// back to zero when a column band is finished.
        /// </summary>
        private int m_printedRow;
        /// <summary>
        /// Index into the PrintedColumns list of the first column of the current band.
        /// </summary>
        private int m_printedColumn;
        /// <summary>
        /// One width per printed column, measured once on the first page of a run and reused for
        /// every later band.
        /// </summary>
        private float[] m_widths;

        public frmGridPrintDialog(C1FlexGrid grid, GridPrintOptions options)
        {
            m_grid = grid;
            m_options = options ?? new GridPrintOptions();
            Text = m_options.DialogCaption;
            Size = new Size(360, 420);
            StartPosition = FormStartPosition.CenterParent;
            var description = new Label { Text = m_options.DialogDescription, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
            var outputs = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            outputs.Controls.AddRange(new Control[] { m_view, m_printer, m_file, m_landscape });
            m_landscape.Checked = m_options.Landscape;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK" };
            ok.Click += (sender, e) => Output();
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(m_columns);
            Controls.Add(description);
            Controls.Add(outputs);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            (m_options.DefaultOutputFunction == OutputFunction.DefaultPrinter ? m_printer : m_options.DefaultOutputFunction == OutputFunction.File ? m_file : m_view).Checked = true;
            // Only visible columns with a non-empty caption are offered, all checked at first;
            // each item keeps its grid column index so a caption can be mapped back to its column.
            for (int c = 0; c < grid.Cols.Count; c++)
            {
                if (grid.Cols[c].Visible && !string.IsNullOrEmpty(Caption(c)))
                    m_columns.Items.Add(new ColumnItem(c, Caption(c)), true);
            }
        }

        /// <summary>The captions of the columns printed.</summary>
        public List<string> SelectedColumns
        {
            // Captions of the checked items in list order, which follows grid column order.
            get { return m_columns.CheckedItems.Cast<ColumnItem>().Select(i => i.Caption).ToList(); }
            set
            {
                // Checks exactly the items whose caption occurs in the value, and a null value
                // unchecks every item; captions that are not in the list are ignored.
                for (int i = 0; i < m_columns.Items.Count; i++)
                    m_columns.SetItemChecked(i, value != null && value.Contains(((ColumnItem)m_columns.Items[i]).Caption));
            }
        }

        private string Caption(int col)
        {
            // With at least one fixed row the caption is the text in the grid's first row,
            // otherwise it is the column's Name.
            return m_grid.Rows.Fixed > 0 ? Convert.ToString(m_grid.GetData(0, col)) : m_grid.Cols[col].Name;
        }

        private List<int> PrintedColumns
        {
            get { return m_columns.CheckedItems.Cast<ColumnItem>().Select(i => i.Col).ToList(); }
        }

        private List<int> PrintedRows
        {
            // Rows from the first non-fixed row to the end, keeping only visible ones; for example
            // 1 fixed row out of 10 rows gives candidates 1 to 9.
            get { return Enumerable.Range(m_grid.Rows.Fixed, m_grid.Rows.Count - m_grid.Rows.Fixed).Where(r => m_grid.Rows[r].Visible).ToList(); }
        }

        private void Output()
        {
            if (m_file.Checked)
            {
                string fileName = m_options.FileName;
                // Asks for a file name when none is set or when it names an existing folder;
                // cancelling that dialog returns and leaves this dialog open.
                if (string.IsNullOrEmpty(fileName) || Directory.Exists(fileName))
                {
                    using (var dialog = new SaveFileDialog { Filter = "Text (*.txt)|*.txt", DefaultExt = "txt", AddExtension = true })
                    {
                        if (dialog.ShowDialog(this) != DialogResult.OK)
                            return;
                        fileName = dialog.FileName;
                    }
                }
                WriteText(fileName);
            }
            else
            {
                // The document name falls back to an empty string when no caption is given.
                using (var document = new PrintDocument { DocumentName = m_options.DocumentCaption ?? string.Empty })
                {
                    document.DefaultPageSettings.Landscape = m_landscape.Checked;
                    // Resets the paging state at the start of a real print run; ShowPages does not
                    // raise BeginPrint and resets the counters itself.
                    document.BeginPrint += (sender, e) => m_printedRow = m_printedColumn = 0;
                    document.PrintPage += PrintPage;
                    if (m_printer.Checked)
                        document.Print();
                    else
                        ShowPages(document);
                }
            }
            // Setting DialogResult closes this modal dialog once the output is done.
            DialogResult = DialogResult.OK;
        }

        /// <summary>Shows the pages drawn on A4 sheets (PrintPreviewDialog reads the paper from an installed printer).</summary>
        private void ShowPages(PrintDocument document)
        {
            // The sheet is sized by orientation, and Inflate by -100 leaves a margin of 100 on
            // each side, so the portrait margin bounds start at 100,100 with size 627 by 969.
            var sheet = m_landscape.Checked ? new Rectangle(0, 0, 1169, 827) : new Rectangle(0, 0, 827, 1169);
            var pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.AppWorkspace };
            PrintPageEventArgs page;
            // PrintPage is called directly here, so the counters must be reset before the first
            // page.
            m_printedRow = m_printedColumn = 0;
            // Renders one bitmap per page until PrintPage clears HasMorePages; each bitmap is
            // handed to a PictureBox in the scrolling panel.
            do
            {
                var image = new Bitmap(sheet.Width, sheet.Height);
                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                    page = new PrintPageEventArgs(graphics, Rectangle.Inflate(sheet, -100, -100), sheet, document.DefaultPageSettings);
                    PrintPage(document, page);
                }
                pages.Controls.Add(new PictureBox { Image = image, Size = image.Size, Margin = new Padding(10) });
            }
            while (page.HasMorePages);
            using (var preview = new Form { Text = document.DocumentName, Size = new Size(900, 700), StartPosition = FormStartPosition.CenterParent })
            {
                preview.Controls.Add(pages);
                preview.ShowDialog(this);
            }
        }

        /// <summary>
        /// The first line holds the captions of the checked columns, followed by one line per
        /// visible data row with fields separated by tabs. Values come from the raw cell data
        /// rather than the display text, and the file is written as UTF-8, replacing any file
        /// already there.
        /// </summary>
        private void WriteText(string fileName)
        {
            var text = new StringBuilder();
            List<int> columns = PrintedColumns;
            text.AppendLine(string.Join("\t", columns.Select(Caption)));
            foreach (int row in PrintedRows)
                text.AppendLine(string.Join("\t", columns.Select(c => Convert.ToString(m_grid.GetData(row, c)))));
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            // Both lists are recomputed on each page from the checked items and the visible rows,
            // and the counters index into them.
            List<int> columns = PrintedColumns;
            List<int> rows = PrintedRows;
            RectangleF bounds = e.MarginBounds;
            float y = bounds.Top;
            using (var titleFont = new Font(Font.FontFamily, 14, FontStyle.Bold))
            using (var font = new Font(Font.FontFamily, 9))
            using (var bold = new Font(Font.FontFamily, 9, FontStyle.Bold))
            {
                // Each column as wide as its widest shown text or caption word; the columns that do not fit beside
                // the others on the page follow on further pages.
                if (m_printedRow == 0 && m_printedColumn == 0)
                    m_widths = columns.Select(c => rows.Select(r => m_grid.GetDataDisplay(r, c)).Concat(Caption(c).Split(' ')).Max(t => e.Graphics.MeasureString(t, bold).Width) + 4).ToArray();
                // Greedy fit: at least one column is taken, then the next is added while the
                // running width stays within the margin width. For example, with widths 200, 300
                // and 250 and a page width of 600, 200+300=500 fits but adding 250 gives 750, so
                // two columns go on this page and the third starts the next band.
                int count = 1;
                while (m_printedColumn + count < columns.Count && m_widths.Skip(m_printedColumn).Take(count + 1).Sum() <= bounds.Width)
                    count++;
                List<int> pageColumns = columns.GetRange(m_printedColumn, count);
                float[] widths = m_widths.Skip(m_printedColumn).Take(count).ToArray();
                // Title and description appear only on the first page of each column band, when no
                // row of that band has been printed yet.
                if (m_printedRow == 0)
                {
                    // The title is the document caption, else the header, else empty.
                    e.Graphics.DrawString(m_options.DocumentCaption ?? m_options.Header ?? string.Empty, titleFont, Brushes.Black, bounds.Left, y);
                    y += titleFont.GetHeight(e.Graphics);
                    if (!string.IsNullOrEmpty(m_options.DocumentDescription))
                    {
                        e.Graphics.DrawString(m_options.DocumentDescription, font, Brushes.Black, bounds.Left, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    // Adds one blank line between the heading and the table.
                    y += font.GetHeight(e.Graphics);
                }
                float lineHeight = font.GetHeight(e.Graphics) + 2;
                // The caption row is as tall as the caption that wraps most within its column
                // width less 2.
                float captionHeight = pageColumns.Select((c, i) => e.Graphics.MeasureString(Caption(c), bold, (int)(widths[i] - 2)).Height).Max() + 2;
                DrawLine(e.Graphics, pageColumns, widths, bounds, y, captionHeight, bold, c => Caption(c));
                y += captionHeight;
                // Draws rows while a whole line still fits above the bottom margin; the counter
                // moves past each row drawn.
                while (m_printedRow < rows.Count && y + lineHeight <= bounds.Bottom)
                {
                    int row = rows[m_printedRow++];
                    DrawLine(e.Graphics, pageColumns, widths, bounds, y, lineHeight, font, c => m_grid.GetDataDisplay(row, c));
                    y += lineHeight;
                }
                // When all rows of the band are drawn and columns remain, the next page starts the
                // next band from the first row.
                bool moreColumns = m_printedRow == rows.Count && m_printedColumn + count < columns.Count;
                if (moreColumns)
                {
                    m_printedRow = 0;
                    m_printedColumn += count;
                }
                // Another page is needed either for a further band or for the rest of this band's
                // rows.
                e.HasMorePages = moreColumns || m_printedRow < rows.Count;
            }
        }

        private void DrawLine(Graphics graphics, List<int> columns, float[] widths, RectangleF bounds, float y, float height, Font font, Func<int, string> text)
        {
            float x = bounds.Left;
            for (int i = 0; i < columns.Count; i++)
            {
                // Each cell is confined to its column width less 2, which leaves a gap before the
                // next column; text wraps within the rectangle's height.
                graphics.DrawString(text(columns[i]), font, Brushes.Black, new RectangleF(x, y, widths[i] - 2, height));
                x += widths[i];
            }
        }

        /// <summary>
        /// List item pairing a grid column index with its caption; ToString supplies the text the
        /// CheckedListBox shows.
        /// </summary>
        private class ColumnItem
        {
            public ColumnItem(int col, string caption)
            {
                Col = col;
                Caption = caption;
            }

            public int Col { get; private set; }

            public string Caption { get; private set; }

            public override string ToString()
            {
                return Caption;
            }
        }
    }
}
