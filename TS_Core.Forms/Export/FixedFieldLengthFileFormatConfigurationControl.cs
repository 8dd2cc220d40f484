using System.Windows.Forms;
using Jalbeno.Core.Export;

namespace Jalbeno.Core.Forms.Export
{
    /// <summary>Edits the file settings of an export of fixed field length: what ends a record (written with \r, \n and \t).</summary>
    public class FixedFieldLengthFileFormatConfigurationControl : UserControl
    {
        private readonly TextBox m_txtNewLine = new TextBox { Name = "txtNewLine", Width = 80 };
        private FixedFieldLengthFileConfiguration m_configuration;

        public FixedFieldLengthFileFormatConfigurationControl()
        {
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill };
            layout.Controls.Add(new Label { Text = "End of record", AutoSize = true });
            layout.Controls.Add(m_txtNewLine);
            Controls.Add(layout);
            m_txtNewLine.TextChanged += (s, e) =>
            {
                if (m_configuration != null)
                    m_configuration.NewLineTerminator = m_txtNewLine.Text.Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t");
            };
        }

        /// <summary>The configuration the control edits (its changes go into it at once).</summary>
        public FixedFieldLengthFileConfiguration Configuration
        {
            get { return m_configuration; }
            set
            {
                m_configuration = null;
                m_txtNewLine.Text = value == null ? string.Empty : value.NewLineTerminator.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
                m_configuration = value;
                Enabled = value != null;
            }
        }
    }
}
