// Stand-in for Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti (Infragistics): as many
// small month calendars as fit, from FirstMonth on, drawn by itself. The arrows in the headers
// (or the mouse wheel) page by month; a click or drag selects days (at most MaxSelectedDays,
// within MinDate and MaxDate) into the calendar's selected days, or its alternate selected days
// with UseAlternateSelectedDateRanges, which then raises AfterAlternateSelectedDateRangeChange.
// Days with appointments are bold.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraMonthViewMulti : MonthViewControlBase
    {
        private const int MonthMargin = 4;

        private DateTime m_firstMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private UIElementBorderStyle m_borderStyle;
        private bool m_weekNumbersVisible;
        private DateTime? m_anchor;
        private DateTime m_current;

        public UIElementBorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        public bool UseAlternateMonthAppearances { get; set; }

        public bool UseAlternateSelectedDateRanges { get; set; }

        public bool WeekNumbersVisible
        {
            get { return m_weekNumbersVisible; }
            set { m_weekNumbersVisible = value; Invalidate(); }
        }

        public Month FirstMonth
        {
            get { return new Month(m_firstMonth); }
            set { m_firstMonth = value.FirstDate; Invalidate(); }
        }

        private SelectedDateRanges Selection
        {
            get { return UseAlternateSelectedDateRanges ? CalendarInfo.AlternateSelectedDateRanges : CalendarInfo.SelectedDateRanges; }
        }

        private Size CellSize
        {
            get { return new Size(TextRenderer.MeasureText("00", Font).Width + 6, Font.Height + 4); }
        }

        private int Columns
        {
            get { return m_weekNumbersVisible ? 8 : 7; }
        }

        private Size MonthSize
        {
            get { return new Size(Columns * CellSize.Width + 2 * MonthMargin, 8 * CellSize.Height + 2 * MonthMargin); }
        }

        private int MonthsAcross
        {
            get { return Math.Max(1, ClientSize.Width / MonthSize.Width); }
        }

        private int MonthsDown
        {
            get { return Math.Max(1, ClientSize.Height / MonthSize.Height); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left)
                return;
            Rectangle first = HeaderBounds(0);
            Rectangle last = HeaderBounds(MonthsAcross - 1);
            if (new Rectangle(first.Left, first.Top, CellSize.Width, first.Height).Contains(e.Location))
                Page(-1);
            else if (new Rectangle(last.Right - CellSize.Width, last.Top, CellSize.Width, last.Height).Contains(e.Location))
                Page(1);
            else
            {
                DateTime? date = DateFromPoint(e.Location);
                if (date != null)
                {
                    m_anchor = date;
                    m_current = date.Value;
                    Invalidate();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DateTime? date = DateFromPoint(e.Location);
            if (m_anchor != null && date != null && date != m_current)
            {
                m_current = date.Value;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_anchor != null)
            {
                DateTime first, last;
                SelectionBounds(m_anchor.Value, m_current, out first, out last);
                m_anchor = null;
                Selection.Set(first, last);
                if (UseAlternateSelectedDateRanges)
                    CalendarInfo.OnAfterAlternateSelectedDateRangeChange();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Page(e.Delta > 0 ? -1 : 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            Size cell = CellSize;
            DateTime first = DateTime.MinValue, last = DateTime.MinValue;
            if (m_anchor != null)
                SelectionBounds(m_anchor.Value, m_current, out first, out last);
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                for (var index = 0; index < MonthsAcross * MonthsDown; index++)
                {
                    DateTime month = m_firstMonth.AddMonths(index);
                    Rectangle header = HeaderBounds(index);
                    Rectangle block = new Rectangle(header.Left, header.Top, header.Width, 8 * cell.Height);
                    bool alternate = UseAlternateMonthAppearances && month.Month % 2 == 0;
                    if (!CalendarLook.MonthAppearance.Fill(g, block, Enabled) && alternate)
                        g.FillRectangle(SystemBrushes.Control, block);
                    if (!CalendarLook.MonthHeaderAppearance.Fill(g, header, Enabled))
                        g.FillRectangle(SystemBrushes.ControlLight, header);
                    string title = month.ToString("MMMM yyyy");
                    if (index == 0)
                        title = "\u25C4  " + title;
                    if (index == MonthsAcross - 1)
                        title += "  \u25BA";
                    TextRenderer.DrawText(g, title, bold, header, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);

                    int left = header.Left + (m_weekNumbersVisible ? cell.Width : 0);
                    DateTime weekStart = WeekStart(month);
                    for (var column = 0; column < 7; column++)
                    {
                        var bounds = new Rectangle(left + column * cell.Width, header.Bottom, cell.Width, cell.Height);
                        TextRenderer.DrawText(g, format.GetShortestDayName(weekStart.AddDays(column).DayOfWeek), Font, bounds, SystemColors.GrayText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                    }
                    for (var week = 0; week < 6; week++)
                    {
                        DateTime weekDate = weekStart.AddDays(7 * week);
                        int top = header.Bottom + (week + 1) * cell.Height;
                        if (m_weekNumbersVisible && weekDate.AddDays(6) >= month && weekDate < month.AddMonths(1))
                        {
                            int weekNumber = format.Calendar.GetWeekOfYear(weekDate.AddDays(3), CalendarWeekRule.FirstFourDayWeek, System.DayOfWeek.Monday);
                            TextRenderer.DrawText(g, weekNumber.ToString(), Font, new Rectangle(header.Left, top, cell.Width, cell.Height), SystemColors.GrayText,
                                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                        }
                        for (var column = 0; column < 7; column++)
                        {
                            DateTime date = weekDate.AddDays(column);
                            if (date.Month != month.Month)
                                continue;
                            var bounds = new Rectangle(left + column * cell.Width, top, cell.Width, cell.Height);
                            bool selected = m_anchor != null ? date >= first && date <= last : Selection.Contains(date);
                            PaintDayCell(g, bounds, date, alternate, selected);
                            bool inRange = date >= CalendarInfo.MinDate && date <= CalendarInfo.MaxDate;
                            bool busy = CalendarInfo.AppointmentsOn(date).GetEnumerator().MoveNext();
                            TextRenderer.DrawText(g, date.Day.ToString(), busy ? bold : Font, bounds, inRange ? ForeColor : SystemColors.GrayText,
                                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                        }
                    }
                }
            }
            if (m_borderStyle != UIElementBorderStyle.Default)
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, m_borderStyle == UIElementBorderStyle.InsetSoft ? ButtonBorderStyle.Inset : ButtonBorderStyle.Solid);
        }

        /// <summary>The title bar of the month at the index (left to right, then top to bottom).</summary>
        private Rectangle HeaderBounds(int index)
        {
            Size month = MonthSize;
            return new Rectangle((index % MonthsAcross) * month.Width + MonthMargin, (index / MonthsAcross) * month.Height + MonthMargin,
                Columns * CellSize.Width, CellSize.Height);
        }

        /// <summary>The selectable date under the point, or null.</summary>
        private DateTime? DateFromPoint(Point point)
        {
            Size cell = CellSize;
            for (var index = 0; index < MonthsAcross * MonthsDown; index++)
            {
                Rectangle header = HeaderBounds(index);
                int left = header.Left + (m_weekNumbersVisible ? cell.Width : 0);
                int top = header.Bottom + cell.Height;
                if (point.X < left || point.X >= left + 7 * cell.Width || point.Y < top || point.Y >= top + 6 * cell.Height)
                    continue;
                DateTime month = m_firstMonth.AddMonths(index);
                DateTime date = WeekStart(month).AddDays(7 * ((point.Y - top) / cell.Height) + (point.X - left) / cell.Width);
                if (date.Month != month.Month || date < CalendarInfo.MinDate || date > CalendarInfo.MaxDate)
                    return null;
                return date;
            }
            return null;
        }

        private void Page(int months)
        {
            m_firstMonth = m_firstMonth.AddMonths(months);
            Invalidate();
        }
    }
}
