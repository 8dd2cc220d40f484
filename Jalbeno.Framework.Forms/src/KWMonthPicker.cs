using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms
{
    /// <summary>
    /// Picks a calendar week (KW), a month or a month of a year from a list of the weeks or months
    /// around the current value. Value is the Monday of the week, the day set in the month (a month
    /// picked from the list or a unit changed: its first day) or the first day of the year's month.
    /// </summary>
    [DefaultEvent("ValueChanged")]
    public class KWMonthPicker : UserControl
    {
        public enum eTimeUnit
        {
            Week,
            Month,
            YEAR_MONTH
        }

        private readonly ComboBox m_combo;
        private eTimeUnit m_timeUnit;
        private DateTime m_value = StartOf(DateTime.Today, eTimeUnit.Week);
        private bool m_filling;

        public event EventHandler ValueChanged;

        public KWMonthPicker()
        {
            m_combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, MaxDropDownItems = 12 };
            m_combo.SelectedIndexChanged += m_combo_SelectedIndexChanged;
            Controls.Add(m_combo);
            Size = new System.Drawing.Size(130, 21);
            FillList();
        }

        public eTimeUnit TimeUnit
        {
            get { return m_timeUnit; }
            set
            {
                m_timeUnit = value;
                m_value = StartOf(m_value, value);
                FillList();
            }
        }

        /// <summary>The Monday of the chosen week, the day set within a month, the first day of a year's month.</summary>
        public DateTime Value
        {
            get { return m_value; }
            set
            {
                DateTime start = Normalize(value, m_timeUnit);
                if (start == m_value)
                    return;
                m_value = start;
                FillList();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The month shown; a month of year 0 (none set, as a new time account value has) leaves the shown month.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public YearMonth YearMonth
        {
            get { return new YearMonth(m_value); }
            set
            {
                if (value.Year > 0)
                    Value = new DateTime(value.Year, value.Month, 1);
            }
        }

        /// <summary>The picker keeps its size where a tool strip hosts it.</summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            return Size;
        }

        /// <summary>A month keeps the day (a view stepping by weeks within it), a week and a year's month start on their first day.</summary>
        private static DateTime Normalize(DateTime date, eTimeUnit unit)
        {
            return unit == eTimeUnit.Month ? date.Date : StartOf(date, unit);
        }

        private static DateTime StartOf(DateTime date, eTimeUnit unit)
        {
            if (unit == eTimeUnit.Week)
                return date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>Lists a year of weeks or months before and after the value, the value selected.</summary>
        private void FillList()
        {
            m_filling = true;
            m_combo.BeginUpdate();
            m_combo.Items.Clear();
            DateTime first = StartOf(m_value, m_timeUnit);
            for (int i = -26; i <= 26; i++)
            {
                DateTime start = m_timeUnit == eTimeUnit.Week ? first.AddDays(7 * i) : first.AddMonths(i);
                m_combo.Items.Add(new Entry(start, m_timeUnit));
            }
            m_combo.SelectedIndex = 26;
            m_combo.EndUpdate();
            m_filling = false;
        }

        private void m_combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_filling && m_combo.SelectedItem != null)
                Value = ((Entry)m_combo.SelectedItem).Start;
        }

        private class Entry
        {
            private readonly eTimeUnit m_unit;

            public Entry(DateTime start, eTimeUnit unit)
            {
                Start = start;
                m_unit = unit;
            }

            public DateTime Start { get; private set; }

            public override string ToString()
            {
                if (m_unit == eTimeUnit.Week)
                    return string.Format(CultureInfo.CurrentCulture, "KW {0} ({1:d})", ts_DateTime.GetKWfromDate(Start), Start);
                return Start.ToString("MMMM yyyy", CultureInfo.CurrentCulture);
            }
        }
    }
}
