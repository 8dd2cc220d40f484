/*
 * Shows paper kind, a landscape flag and four margin fields beside their captions, and turns them
 * into page settings and back. The getter builds a new settings object from the editors on each
 * read. The setter fills the editors under the m_updating flag, so filling them raises no
 * PageValueChanged while user edits still do.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>Edits the page settings of a printout: paper, orientation and margins (in cm).</summary>
    public class PageSettingsControl : ColumnControl
    {
        private readonly ComboBox m_paper = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly CheckBox m_landscape = new CheckBox { Text = "Landscape", Dock = DockStyle.Top };
        /// <summary>
        /// Margins in the order top, bottom, left, right at indexes 0 to 3, from 0 to 20 in steps
        /// of 0.5.
        /// </summary>
        private readonly NumericUpDown[] m_margins = Enumerable.Range(0, 4).Select(i => new NumericUpDown { DecimalPlaces = 1, Increment = 0.5m, Maximum = 20, Dock = DockStyle.Top }).ToArray();
        private bool m_updating;

        public PageSettingsControl()
        {
            Height = 160;
            m_paper.Items.AddRange(new object[] { PaperKind.A4, PaperKind.A3, PaperKind.A5, PaperKind.Letter });
            // Captions are matched to editors by index; the landscape check box carries its own
            // text, so its caption is empty.
            string[] captions = { "Paper:", "", "Top:", "Bottom:", "Left:", "Right:" };
            Control[] editors = new Control[] { m_paper, m_landscape }.Concat(m_margins).ToArray();
            // Adding in reverse puts the first editor at the top, because top-docked controls
            // added later sit higher.
            for (int i = editors.Length - 1; i >= 0; i--)
            {
                pnlRight.Controls.Add(editors[i]);
                pnlLeft.Controls.Add(new Label { Text = captions[i], Dock = DockStyle.Top, Height = editors[i].Height, TextAlign = ContentAlignment.MiddleLeft });
                if (editors[i] is NumericUpDown) ((NumericUpDown)editors[i]).ValueChanged += (s, e) => OnPageValueChanged();
            }
            m_paper.SelectedIndexChanged += (s, e) => OnPageValueChanged();
            m_landscape.CheckedChanged += (s, e) => OnPageValueChanged();
            // Starts on A4; filling under the flag raises no event.
            PageValue = new PageSettings { PaperKind = PaperKind.A4 };
        }

        public event EventHandler PageValueChanged;

        /// <summary>The page settings shown (a copy is kept; changes make a new value).</summary>
        public PageSettings PageValue
        {
            get
            {
                // A selection that is not a PaperKind falls back to A4.
                return new PageSettings
                {
                    PaperKind = m_paper.SelectedItem is PaperKind ? (PaperKind)m_paper.SelectedItem : PaperKind.A4,
                    LandScape = m_landscape.Checked,
                    Top = (float)m_margins[0].Value,
                    Bottom = (float)m_margins[1].Value,
                    Left = (float)m_margins[2].Value,
                    Right = (float)m_margins[3].Value
                };
            }
            set
            {
                m_updating = true;
                value = value ?? new PageSettings { PaperKind = PaperKind.A4 };
                // A paper kind not yet in the list is added first so that it can be selected.
                if (!m_paper.Items.Contains(value.PaperKind)) m_paper.Items.Add(value.PaperKind);
                m_paper.SelectedItem = value.PaperKind;
                m_landscape.Checked = value.LandScape;
                float[] margins = { value.Top, value.Bottom, value.Left, value.Right };
                // Each margin is clamped to the range 0 to the field's Maximum, because
                // NumericUpDown rejects values outside its range: 25 becomes 20, and -1 becomes 0.
                for (int i = 0; i < 4; i++) m_margins[i].Value = Math.Min(m_margins[i].Maximum, Math.Max(0, (decimal)margins[i]));
                m_updating = false;
            }
        }

        private void OnPageValueChanged()
        {
            if (!m_updating && PageValueChanged != null)
                PageValueChanged(this, EventArgs.Empty);
        }
    }
}
