/*
 * Two month pickers bound a period. Period rounds the From month down to its first day and the To
 * month up to its last, and any change to either picker raises PeriodChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>Chooses a period of whole months: from the first of the first month to the last of the last.</summary>
    public class MonthPeriodPicker : ColumnControl
    {
        private readonly DateTimePicker m_from = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "MMMM yyyy", Dock = DockStyle.Top };
        private readonly DateTimePicker m_to = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "MMMM yyyy", Dock = DockStyle.Top };

        public MonthPeriodPicker()
        {
            Height = 48;
            // Top-docked controls that are added later sit higher, so From ends up above To; the
            // labels follow the same order.
            pnlRight.Controls.Add(m_to);
            pnlRight.Controls.Add(m_from);
            pnlLeft.Controls.Add(new Label { Text = "To:", Dock = DockStyle.Top, Height = m_to.Height, TextAlign = ContentAlignment.MiddleLeft });
            pnlLeft.Controls.Add(new Label { Text = "From:", Dock = DockStyle.Top, Height = m_from.Height, TextAlign = ContentAlignment.MiddleLeft });
            m_from.ValueChanged += (s, e) => OnPeriodChanged();
            m_to.ValueChanged += (s, e) => OnPeriodChanged();
        }

        public event EventHandler PeriodChanged;

        public Zeitraum Period
        {
            get
            {
                DateTime start = new DateTime(m_from.Value.Year, m_from.Value.Month, 1);
                DateTime end = new DateTime(m_to.Value.Year, m_to.Value.Month, 1).AddMonths(1).AddDays(-1);
                // When To lies before From, the period becomes just the From month: From March, To
                // January gives the 1st to the 31st of March. From February, To April gives the
                // 1st of February to the 30th of April.
                return new Zeitraum(start, end < start ? start.AddMonths(1).AddDays(-1) : end);
            }
            set
            {
                m_from.Value = value.Start;
                m_to.Value = value.End;
            }
        }

        private void OnPeriodChanged()
        {
            if (PeriodChanged != null)
                PeriodChanged(this, EventArgs.Empty);
        }
    }
}
