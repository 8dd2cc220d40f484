/*
 * A user control with two one-character boxes and two check boxes that mirror a CsvConfiguration.
 * Loading a configuration fills the controls with change writes suspended. From then on every
 * change is written straight into that object.
 */
using System.Windows.Forms;
using Jalbeno.Core.Export;

namespace Jalbeno.Core.Forms.Export
{
    /// <summary>Edits how a CSV file is written (<see cref="CsvConfiguration"/>): separator, delimiter, header.</summary>
    public class CsvConfigurationControl : UserControl
    {
        private readonly TextBox m_txtSeparator = new TextBox { Name = "txtSeparator", MaxLength = 1, Width = 40 };
        private readonly TextBox m_txtDelimiter = new TextBox { Name = "txtDelimiter", MaxLength = 1, Width = 40 };
        private readonly CheckBox m_chkHeader = new CheckBox { Name = "chkHeader", Text = "Header line", AutoSize = true };
        private readonly CheckBox m_chkAlwaysDelimit = new CheckBox { Name = "chkAlwaysDelimit", Text = "Delimit every value", AutoSize = true };
        private CsvConfiguration m_configuration;

        public CsvConfigurationControl()
        {
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            layout.Controls.Add(new Label { Text = "Separator", AutoSize = true });
            layout.Controls.Add(m_txtSeparator);
            layout.Controls.Add(new Label { Text = "Delimiter", AutoSize = true });
            layout.Controls.Add(m_txtDelimiter);
            layout.Controls.Add(m_chkHeader);
            layout.SetColumnSpan(m_chkHeader, 2);
            layout.Controls.Add(m_chkAlwaysDelimit);
            layout.SetColumnSpan(m_chkAlwaysDelimit, 2);
            Controls.Add(layout);
            // Each handler writes its value into the current configuration at once and does
            // nothing while m_configuration is null; an emptied box writes an empty string.
            m_txtSeparator.TextChanged += (s, e) => { if (m_configuration != null) m_configuration.ValueSeparator = m_txtSeparator.Text; };
            m_txtDelimiter.TextChanged += (s, e) => { if (m_configuration != null) m_configuration.ValueDelimiter = m_txtDelimiter.Text; };
            m_chkHeader.CheckedChanged += (s, e) => { if (m_configuration != null) m_configuration.WriteHeader = m_chkHeader.Checked; };
            m_chkAlwaysDelimit.CheckedChanged += (s, e) => { if (m_configuration != null) m_configuration.AlwaysDelimit = m_chkAlwaysDelimit.Checked; };
        }

        /// <summary>The configuration the control edits (its changes go into it at once); null shows nothing.</summary>
        public CsvConfiguration Configuration
        {
            get { return m_configuration; }
            set
            {
                // This is cleared first so the change events raised while the controls are loaded
                // write nowhere. Without it, switching from configuration A to B would write B's
                // separator into A. MaxLength limits typing only, so a longer value set here is
                // shown as it is.
                m_configuration = null;
                m_txtSeparator.Text = value == null ? string.Empty : value.ValueSeparator;
                m_txtDelimiter.Text = value == null ? string.Empty : value.ValueDelimiter;
                m_chkHeader.Checked = value != null && value.WriteHeader;
                m_chkAlwaysDelimit.Checked = value != null && value.AlwaysDelimit;
                m_configuration = value;
                // With no configuration, the whole control is disabled.
                Enabled = value != null;
            }
        }
    }
}
