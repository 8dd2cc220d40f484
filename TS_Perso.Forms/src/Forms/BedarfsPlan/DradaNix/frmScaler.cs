using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    /// <summary>Picks where to split a stretch of so many minutes: the minutes before the split point (left) and after it (right).</summary>
    public class frmScaler : Form
    {
        private readonly TrackBar m_trackBar = new TrackBar { Dock = DockStyle.Top, TickStyle = TickStyle.BottomRight, SmallChange = 15, LargeChange = 60 };
        private readonly Label m_lblSplit = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleCenter };
        private int m_minutes;

        public frmScaler()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(260, 100);
            ShowInTaskbar = false;
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = Properties.Resources.Cancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.AddRange(new Control[] { buttons, m_lblSplit, m_trackBar });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            m_trackBar.ValueChanged += (s, e) => m_lblSplit.Text = TimeSpan.FromMinutes(LeftMinutes).ToString(@"h\:mm") + " | " + TimeSpan.FromMinutes(RightMinutes).ToString(@"h\:mm");
        }

        /// <summary>The minutes to split; the split point starts in the middle.</summary>
        public int Minutes
        {
            get { return m_minutes; }
            set
            {
                m_minutes = Math.Max(0, value);
                m_trackBar.Maximum = m_minutes;
                m_trackBar.TickFrequency = 60;
                m_trackBar.Value = m_minutes / 2;
            }
        }

        /// <summary>The minutes from the start to the split point.</summary>
        public int LeftMinutes
        {
            get { return m_trackBar.Value; }
        }

        /// <summary>The minutes from the split point to the end.</summary>
        public int RightMinutes
        {
            get { return m_minutes - m_trackBar.Value; }
        }
    }
}
