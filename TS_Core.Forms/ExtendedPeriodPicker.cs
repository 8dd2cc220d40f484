/*
 * Keeps two date pickers and a combo of ready-made periods in step and reports changes through
 * PeriodChanged. Setting Period writes both pickers while m_changing is set, which mutes the
 * pickers' change events and the combo handler, and then raises PeriodChanged once. A user edit of
 * either date raises the event directly. Choosing a combo item goes through the Period setter.
 * Each Show…Items flag and MainPeriod rebuild the combo list from scratch, which drops any
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// Picks a period: its start and end, or one of the periods offered within MainPeriod (years,
    /// seasons, months, weeks as the Show…Items say). With AllowNullValue the dates can be left empty;
    /// the period is then ts_DateTime.BaseDatePeriod (no period).
    /// </summary>
    public class ExtendedPeriodPicker : UserControl
    {
        private readonly ComboBox m_items = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        private readonly DateTimePicker m_start = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 105 };
        private readonly DateTimePicker m_end = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 105 };
        private Zeitraum m_mainPeriod = ts_DateTime.BaseDatePeriod;
        private bool m_showMonthItems;
        private bool m_showYearItems;
        private bool m_showSeasonItems;
        private bool m_showWeekItems;
        /// <summary>
        /// True while Period is being set, so the intermediate picker changes neither raise
        /// PeriodChanged nor come back through the combo.
        /// </summary>
        private bool m_changing;

        public ExtendedPeriodPicker()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            panel.Controls.AddRange(new Control[] { m_items, m_start, m_end });
            Controls.Add(panel);
            Height = 28;
            Width = 380;
            m_items.SelectedIndexChanged += (sender, e) =>
            {
                if (!m_changing && m_items.SelectedItem is PeriodItem)
                {
                    Period = ((PeriodItem)m_items.SelectedItem).Period;
                }
            };
            m_start.ValueChanged += (sender, e) => OnPeriodChanged();
            m_end.ValueChanged += (sender, e) => OnPeriodChanged();
            // Starts with no period: the pickers keep their current dates and their Checked flags
            // are turned off.
            Period = ts_DateTime.BaseDatePeriod;
        }

        public event EventHandler PeriodChanged;

        /// <summary>Whether the dates can be left empty (no period).</summary>
        public bool AllowNullValue
        {
            get { return m_start.ShowCheckBox; }
            // Both pickers share the flag, and without it the Period getter ignores Checked.
            set { m_start.ShowCheckBox = m_end.ShowCheckBox = value; }
        }

        public bool ShowMonthItems
        {
            get { return m_showMonthItems; }
            set { m_showMonthItems = value; FillItems(); }
        }

        public bool ShowYearItems
        {
            get { return m_showYearItems; }
            set { m_showYearItems = value; FillItems(); }
        }

        public bool ShowSeasonItems
        {
            get { return m_showSeasonItems; }
            set { m_showSeasonItems = value; FillItems(); }
        }

        public bool ShowWeekItems
        {
            get { return m_showWeekItems; }
            set { m_showWeekItems = value; FillItems(); }
        }

        /// <summary>The period within which periods are offered.</summary>
        public Zeitraum MainPeriod
        {
            get { return m_mainPeriod; }
            set { m_mainPeriod = value; FillItems(); }
        }

        /// <summary>The period picked; ts_DateTime.BaseDatePeriod when the dates are empty.</summary>
        public Zeitraum Period
        {
            get
            {
                // Either unchecked date gives no period. Without AllowNullValue the shown dates
                // always form the period, with their times cut off by Date.
                return AllowNullValue && (!m_start.Checked || !m_end.Checked) ? ts_DateTime.BaseDatePeriod : new Zeitraum(m_start.Value.Date, m_end.Value.Date);
            }
            set
            {
                m_changing = true;
                // For no period the pickers keep their old dates and are only unchecked.
                bool empty = value.Equals(ts_DateTime.BaseDatePeriod);
                if (!empty)
                {
                    m_start.Value = value.Start;
                    m_end.Value = value.End;
                }
                m_start.Checked = m_end.Checked = !empty;
                m_changing = false;
                // Raised even when the new value equals the current period.
                OnPeriodChanged();
            }
        }

        private void OnPeriodChanged()
        {
            if (!m_changing && PeriodChanged != null)
            {
                PeriodChanged(this, EventArgs.Empty);
            }
        }

        private void FillItems()
        {
            List<PeriodItem> items = new List<PeriodItem>();
            // Without a main period the list stays empty and the combo is hidden.
            if (!m_mainPeriod.Equals(ts_DateTime.BaseDatePeriod))
            {
                // The flag sits in the loop condition, so with it off no year is added. For
                // example, 2023 to 2024 gives "2023" and "2024", each running from 1 January to 31
                // December.
                for (int year = m_mainPeriod.Start.Year; m_showYearItems && year <= m_mainPeriod.End.Year; year++)
                {
                    items.Add(new PeriodItem(year.ToString(CultureInfo.CurrentCulture), new Zeitraum(new DateTime(year, 1, 1), new DateTime(year, 12, 31))));
                }
                // Seasons come from the basic cache only while a connection exists, and every
                // season that overlaps MainPeriod is offered with its full period.
                if (m_showSeasonItems && ts_evt.aktConnection != null)
                {
                    items.AddRange(ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season).Where(s => s.Period.OverlapsWith(m_mainPeriod)).Select(s => new PeriodItem(s.Name, s.Period)));
                }
                // Months start on the first of the start month. For example, 15 January to 10
                // March 2024 gives January, February and March 2024, and the March item runs to 31
                // March, past MainPeriod's end.
                for (DateTime month = new DateTime(m_mainPeriod.Start.Year, m_mainPeriod.Start.Month, 1); m_showMonthItems && month <= m_mainPeriod.End; month = month.AddMonths(1))
                {
                    items.Add(new PeriodItem(month.ToString("MMMM yyyy", CultureInfo.CurrentCulture), new Zeitraum(month, month.AddMonths(1).AddDays(-1))));
                }
                // Weeks begin on MainPeriod's start day, not on a fixed weekday, and step by seven
                // days. For example, from 15 January 2024 to 10 March the last week starts on 4
                // March and ends on 10 March.
                for (DateTime week = m_mainPeriod.Start.Date; m_showWeekItems && week <= m_mainPeriod.End; week = week.AddDays(7))
                {
                    items.Add(new PeriodItem(week.ToString("d", CultureInfo.CurrentCulture), new Zeitraum(week, week.AddDays(6))));
                }
            }
            m_items.Items.Clear();
            m_items.Items.AddRange(items.Cast<object>().ToArray());
            // Items go in the order years, seasons, months, weeks; the combo is hidden when
            // nothing is offered.
            m_items.Visible = items.Count > 0;
        }

        /// <summary>
        /// A combo entry that pairs a caption, which ToString returns for display, with the period
        /// it selects.
        /// </summary>
        private class PeriodItem
        {
            public PeriodItem(string caption, Zeitraum period)
            {
                Caption = caption;
                Period = period;
            }

            public string Caption { get; private set; }

            public Zeitraum Period { get; private set; }

            public override string ToString()
            {
                return Caption;
            }
        }
    }
}
