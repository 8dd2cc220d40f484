// Stand-in for the common base of the Infragistics.Win.UltraWinSchedule month views
// (Infragistics): a control drawn by itself over a calendar info (the data) and a calendar look
// (the appearances); it repaints when the calendar info changes and draws day cells.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public abstract class MonthViewControlBase : Control, ISupportInitialize
    {
        private UltraCalendarInfo m_calendarInfo;
        private UltraCalendarLook m_calendarLook = new UltraCalendarLook();

        protected MonthViewControlBase()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            CalendarInfo = new UltraCalendarInfo();
        }

        public UltraCalendarInfo CalendarInfo
        {
            get { return m_calendarInfo; }
            set
            {
                if (m_calendarInfo != null)
                    m_calendarInfo.Changed -= CalendarInfo_Changed;
                m_calendarInfo = value ?? new UltraCalendarInfo();
                m_calendarInfo.Changed += CalendarInfo_Changed;
                CalendarInfo_Changed(this, EventArgs.Empty);
            }
        }

        public UltraCalendarLook CalendarLook
        {
            get { return m_calendarLook; }
            set { m_calendarLook = value ?? new UltraCalendarLook(); Invalidate(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The first day of the week of the date, after the culture's first weekday.</summary>
        protected static DateTime WeekStart(DateTime date)
        {
            System.DayOfWeek first = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            return date.Date.AddDays(-(((int)date.DayOfWeek - (int)first + 7) % 7));
        }

        /// <summary>The date clamped to the calendar's MinDate and MaxDate.</summary>
        protected DateTime Clamp(DateTime date)
        {
            if (date < m_calendarInfo.MinDate)
                return m_calendarInfo.MinDate;
            return date > m_calendarInfo.MaxDate ? m_calendarInfo.MaxDate : date.Date;
        }

        /// <summary>The days from first to last (either order), cut to MaxSelectedDays from the first.</summary>
        protected void SelectionBounds(DateTime anchor, DateTime current, out DateTime first, out DateTime last)
        {
            first = anchor < current ? anchor : current;
            last = anchor < current ? current : anchor;
            int max = m_calendarInfo.MaxSelectedDays;
            if (max > 0 && (last - first).TotalDays >= max)
            {
                if (anchor <= current)
                    last = first.AddDays(max - 1);
                else
                    first = last.AddDays(-(max - 1));
            }
        }

        protected virtual void OnCalendarInfoChanged()
        {
            Invalidate();
        }

        /// <summary>Fills a day cell: shaded on days off, then the day appearances of the look, the selection and the images.</summary>
        protected void PaintDayCell(Graphics g, Rectangle cell, DateTime date, bool alternateMonth, bool selected)
        {
            if (!m_calendarInfo.IsWorkDay(date))
                g.FillRectangle(SystemBrushes.ControlLight, cell);
            var appearances = m_calendarLook.DayAppearances(date, alternateMonth).ToList();
            foreach (Appearance appearance in appearances)
                appearance.Fill(g, cell, Enabled);
            if (selected)
            {
                using (var brush = new SolidBrush(Color.FromArgb(110, SystemColors.Highlight)))
                    g.FillRectangle(brush, cell);
            }
            int x = cell.Right - 1;
            foreach (Image image in appearances.Select(a => a.Image).Where(i => i != null))
            {
                int size = Math.Min(16, cell.Height - 2);
                x -= size + 1;
                g.DrawImage(image, x, cell.Top + 1, size, size);
            }
            if (date == DateTime.Today)
            {
                using (var pen = new Pen(Color.OrangeRed))
                    g.DrawRectangle(pen, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
            }
        }

        private void CalendarInfo_Changed(object sender, EventArgs e)
        {
            OnCalendarInfoChanged();
        }
    }
}
