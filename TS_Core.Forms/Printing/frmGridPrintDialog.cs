using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms.Printing
{
    /// <summary>Prints a grid, previews it, or saves its texts into a file (tab separated).</summary>
    public class frmGridPrintDialog : Form
    {
        private readonly C1FlexGrid m_grid;
        private readonly GridPrintOptions m_options;
        private readonly CheckBox m_landscape = new CheckBox { Text = "Landscape", Location = new Point(12, 12), AutoSize = true };
        private readonly TextBox m_fileName = new TextBox { Location = new Point(12, 44), Width = 360 };

        public frmGridPrintDialog(C1FlexGrid grid, GridPrintOptions options)
        {
            m_grid = grid;
            m_options = options ?? new GridPrintOptions();
            Text = "Print";
            ClientSize = new Size(384, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            m_landscape.Checked = m_options.Landscape;
            m_fileName.Text = m_options.FileName;
            var preview = new Button { Text = "Preview", Location = new Point(12, 82), AutoSize = true };
            var print = new Button { Text = "Print", Location = new Point(102, 82), AutoSize = true };
            var save = new Button { Text = "Save", Location = new Point(192, 82), AutoSize = true };
            var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(282, 82), AutoSize = true };
            preview.Click += (s, e) => Printable().PrintPreview();
            print.Click += (s, e) => Printable().Print();
            save.Click += (s, e) => SaveFile();
            Controls.AddRange(new Control[] { m_landscape, m_fileName, preview, print, save, close });
            CancelButton = close;
        }

        private C1FlexGridPrintable Printable()
        {
            var printable = new C1FlexGridPrintable(m_grid);
            printable.PrintInfo.PageHeader = m_options.Header ?? Text;
            printable.PrintInfo.Landscape = m_landscape.Checked;
            return printable;
        }

        /// <summary>Writes the visible cells' texts, rows by lines and cells by tabs.</summary>
        private void SaveFile()
        {
            var text = new StringBuilder();
            for (int r = 0; r < m_grid.Rows.Count; r++)
            {
                if (!m_grid.Rows[r].Visible)
                    continue;
                for (int c = 0; c < m_grid.Cols.Count; c++)
                {
                    if (!m_grid.Cols[c].Visible)
                        continue;
                    text.Append(m_grid.GetDataDisplay(r, c)).Append('\t');
                }
                text.AppendLine();
            }
            string file = string.IsNullOrEmpty(Path.GetExtension(m_fileName.Text)) ? m_fileName.Text + ".txt" : m_fileName.Text;
            File.WriteAllText(file, text.ToString(), Encoding.UTF8);
            DialogResult = DialogResult.OK;
        }
    }
}
