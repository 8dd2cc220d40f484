using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms
{
    /// <summary>
    /// A date field that may be empty: the date is typed into the text box or picked from the
    /// calendar the button opens; dates outside MaxPeriod are refused.
    /// </summary>
    [DefaultEvent("ValueHasChanged")]
    [Designer(typeof(NullableDatePickerDesigner))]
    public class NullableDatePicker : UserControl
    {
        internal TextBox txtDate;
        private Button btnCalendar;
        private DateTime? m_value;
        private Zeitraum m_maxPeriod = ts_DateTime.BaseDatePeriod;

        public event EventHandler ValueHasChanged;

        public NullableDatePicker()
        {
            txtDate = new TextBox { Dock = DockStyle.Fill };
            btnCalendar = new Button { Dock = DockStyle.Right, Width = 20, Text = "\u25BE", FlatStyle = FlatStyle.Flat, TabStop = false };
            btnCalendar.FlatAppearance.BorderSize = 0;
            txtDate.Validating += txtDate_Validating;
            txtDate.KeyDown += txtDate_KeyDown;
            btnCalendar.Click += btnCalendar_Click;
            Controls.Add(txtDate);
            Controls.Add(btnCalendar);
            Size = new Size(100, 20);
            AllowNullValue = true;
            // An empty picker gives a property bound to Value null (Mono's bindings would give DBNull,
            // which a nullable date refuses, and then no form holding the picker could close).
            DataBindings.CollectionChanged += (sender, e) =>
            {
                var binding = e.Element as Binding;
                if (binding != null && binding.PropertyName == "Value")
                    binding.DataSourceNullValue = null;
            };
        }

        /// <summary>Whether the field may be left empty.</summary>
        [DefaultValue(true)]
        public bool AllowNullValue { get; set; }

        /// <summary>The dates the field accepts.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Zeitraum MaxPeriod
        {
            get { return m_maxPeriod; }
            set { m_maxPeriod = value; }
        }

        /// <summary>The date (without time), or null for an empty field.</summary>
        [Bindable(true)]
        public DateTime? Value
        {
            get { return m_value; }
            set
            {
                DateTime? date = value.HasValue ? value.Value.Date : (DateTime?)null;
                if (date.HasValue && !m_maxPeriod.ContainsDate(date.Value, false))
                    date = date.Value < m_maxPeriod.Start ? m_maxPeriod.Start.Date : m_maxPeriod.End.Date;
                bool changed = date != m_value;
                m_value = date;
                txtDate.Text = date.HasValue ? date.Value.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
                if (changed && ValueHasChanged != null)
                    ValueHasChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Typed text becomes the value; an empty text is null where allowed. Text that is no date
        /// is replaced by the current value.
        /// </summary>
        private void txtDate_Validating(object sender, CancelEventArgs e)
        {
            string text = txtDate.Text.Trim();
            DateTime date;
            if (text.Length == 0 && AllowNullValue)
                Value = null;
            else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                Value = date;
            else
                Value = m_value;
        }

        private void txtDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                txtDate_Validating(sender, new CancelEventArgs());
            else if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
                btnCalendar_Click(sender, e);
        }

        private void btnCalendar_Click(object sender, EventArgs e)
        {
            using (var dialog = new frmCalendarDialog(this))
            {
                dialog.MaxPeriod = m_maxPeriod;
                dialog.SelectedDate = m_value;
                dialog.StartPosition = FormStartPosition.Manual;
                dialog.Location = PointToScreen(new Point(0, Height));
                dialog.ShowDialog(this);
            }
        }
    }
}
