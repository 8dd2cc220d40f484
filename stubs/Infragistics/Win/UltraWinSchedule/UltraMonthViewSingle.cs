// Stand-in for Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle (Infragistics): a grid of
// VisibleWeeks weeks of days with their appointments, drawn by itself. It keeps the calendar's
// active day in sight and stays within MinDate and MaxDate (the mouse wheel scrolls by week).
// A click selects a day or an appointment (Shift or a drag extends the days); a double click
// opens the appointment, or a new one over the selected days (BeforeDisplayAppointmentDialog,
// which the caller may cancel; there is no dialog of its own, so an uncancelled new appointment
// is added as it is). Dragging an unlocked appointment to another day moves it (copies it with
// Ctrl) and raises ActivitiesDragComplete; Escape cancels the drag. Delete removes the selected
// unlocked appointments after BeforeActivitiesDeleted and a question; F2 edits the subject in
// place after BeforeAppointmentEdit.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Stored only: painting here always puts a timed appointment's start time (and its end time
    /// when AppointmentEndTimeVisible is set) before the subject, whatever this holds, while
    /// Infragistics uses it to choose how appointment times are shown.
    /// </summary>
    public class UltraMonthViewSingle : MonthViewControlBase
    {
        private readonly List<KeyValuePair<Appointment, Rectangle>> m_appointmentBounds = new List<KeyValuePair<Appointment, Rectangle>>();
        private DateTime m_firstDate = WeekStart(DateTime.Today);
        private int m_visibleWeeks = 5;
        private bool m_appointmentEndTimeVisible;
        private DateTime? m_activeDate;
        private DateTime? m_anchor;
        private bool m_selecting;
        private Appointment m_dragAppointment;
        private DateTime m_dragFrom;
        private DateTime m_dragTo;
        private TextBox m_editor;
        private Appointment m_editedAppointment;

        public event BeforeAppointmentEditEventHandler BeforeAppointmentEdit;

        public event BeforeActivitiesDeletedEventHandler BeforeActivitiesDeleted;

        public event ActivitiesDragCompleteEventHandler ActivitiesDragComplete;

        public TimeDisplayStyleEnum TimeDisplayStyle { get; set; }

        /// <summary>
        /// Stored only: seven full day columns are always drawn here, whereas Infragistics can show
        /// Saturday and Sunday compressed into a single column.
        /// </summary>
        public WeekendDisplayStyleEnum WeekendDisplayStyle { get; set; }

        /// <summary>
        /// Stored only: day labels here always show a four-digit year, whereas Infragistics uses
        /// this to choose between two- and four-digit years.
        /// </summary>
        public YearDisplayStyleEnum YearDisplayStyle { get; set; }

        public bool AppointmentEndTimeVisible
        {
            get { return m_appointmentEndTimeVisible; }
            set { m_appointmentEndTimeVisible = value; Invalidate(); }
        }

        public int VisibleWeeks
        {
            get { return m_visibleWeeks; }
            set { m_visibleWeeks = Math.Max(1, value); ScrollTo(m_firstDate); }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 4; }
        }

        private int LineHeight
        {
            get { return Font.Height + 2; }
        }

        private Size CellSize
        {
            get { return new Size(Math.Max(1, ClientSize.Width / 7), Math.Max(1, (ClientSize.Height - HeaderHeight) / m_visibleWeeks)); }
        }

        protected override void OnCalendarInfoChanged()
        {
            // A new active day that is out of sight scrolls its week to the top.
            Day active = CalendarInfo.ActiveDay;
            if (active != null && active.Date != m_activeDate)
            {
                m_activeDate = active.Date;
                if (active.Date < m_firstDate || active.Date >= m_firstDate.AddDays(7 * m_visibleWeeks))
                    m_firstDate = WeekStart(active.Date);
            }
            ScrollTo(m_firstDate);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData == Keys.Escape && m_dragAppointment != null) || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Delete)
                DeleteSelectedAppointments();
            else if (e.KeyCode == Keys.F2)
                BeginEdit();
            else if (e.KeyCode == Keys.Escape && m_dragAppointment != null)
            {
                m_dragAppointment = null;
                Invalidate();
                OnActivitiesDragComplete(true);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEdit(true);
            Focus();
            DateTime? date = DateFromPoint(e.Location);
            if (date != null)
            {
                SelectedDateRanges selection = CalendarInfo.SelectedDateRanges;
                Appointment appointment = AppointmentFromPoint(e.Location);
                if (appointment != null)
                {
                    if ((ModifierKeys & Keys.Control) == 0)
                        CalendarInfo.SelectedAppointments.Clear();
                    CalendarInfo.SelectedAppointments.Add(appointment);
                    selection.Set(date.Value, date.Value);
                    m_anchor = date;
                    if (e.Button == MouseButtons.Left && !appointment.Locked)
                    {
                        m_dragAppointment = appointment;
                        m_dragFrom = m_dragTo = date.Value;
                    }
                }
                else
                {
                    CalendarInfo.SelectedAppointments.Clear();
                    if ((ModifierKeys & Keys.Shift) != 0 && m_anchor != null)
                        Select(m_anchor.Value, date.Value);
                    else if (e.Button != MouseButtons.Right || !selection.Contains(date.Value))
                    {
                        m_anchor = date;
                        selection.Set(date.Value, date.Value);
                    }
                    m_selecting = e.Button == MouseButtons.Left;
                }
                Day day = CalendarInfo.GetDay(date.Value, true);
                if (day != null)
                    CalendarInfo.ActiveDay = day;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DateTime? date = DateFromPoint(e.Location);
            if (date == null)
                return;
            if (m_selecting && m_anchor != null)
                Select(m_anchor.Value, date.Value);
            if (m_dragAppointment != null && date.Value != m_dragTo)
            {
                m_dragTo = date.Value;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_selecting = false;
            if (m_dragAppointment != null)
            {
                Appointment appointment = m_dragAppointment;
                m_dragAppointment = null;
                if (m_dragTo != m_dragFrom)
                {
                    Drop(appointment, m_dragTo - m_dragFrom, (ModifierKeys & Keys.Control) != 0);
                    OnActivitiesDragComplete(false);
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Appointment appointment = AppointmentFromPoint(e.Location);
            if (appointment != null)
            {
                CalendarInfo.OnBeforeDisplayAppointmentDialog(appointment);
                return;
            }
            DateTime? date = DateFromPoint(e.Location);
            if (date == null)
                return;
            DateTime first = date.Value, last = date.Value;
            for (var i = 0; i < CalendarInfo.SelectedDateRanges.Count; i++)
            {
                DateRange range = CalendarInfo.SelectedDateRanges[i];
                if (range.StartDate <= date.Value && range.EndDate >= date.Value)
                {
                    first = range.StartDate;
                    last = range.EndDate;
                }
            }
            // A new appointment over whole days ends at midnight after its last day.
            var created = new Appointment(first, last.AddDays(1));
            if (CalendarInfo.OnBeforeDisplayAppointmentDialog(created))
                CalendarInfo.Appointments.Add(created);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollTo(m_firstDate.AddDays(e.Delta > 0 ? -7 : 7));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            Size cell = CellSize;
            Appearance headerAppearance = CalendarLook.DayOfWeekHeaderAppearance;
            Font headerFont = headerAppearance.FontData.Apply(Font);
            Font appointmentFont = CalendarLook.AppointmentAppearance.FontData.Apply(Font);
            try
            {
                for (var column = 0; column < 7; column++)
                {
                    var bounds = new Rectangle(column * cell.Width, 0, cell.Width, HeaderHeight);
                    if (!headerAppearance.Fill(g, bounds, Enabled))
                        g.FillRectangle(SystemBrushes.ControlLight, bounds);
                    TextRenderer.DrawText(g, format.GetDayName(m_firstDate.AddDays(column).DayOfWeek), headerFont, bounds, ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }

                m_appointmentBounds.Clear();
                for (var week = 0; week < m_visibleWeeks; week++)
                {
                    for (var column = 0; column < 7; column++)
                    {
                        DateTime date = m_firstDate.AddDays(7 * week + column);
                        var bounds = new Rectangle(column * cell.Width, HeaderHeight + week * cell.Height, cell.Width, cell.Height);
                        PaintDay(g, bounds, date, week == 0 && column == 0, appointmentFont);
                    }
                }
            }
            finally
            {
                if (headerFont != Font)
                    headerFont.Dispose();
                if (appointmentFont != Font)
                    appointmentFont.Dispose();
            }
        }

        private void PaintDay(Graphics g, Rectangle bounds, DateTime date, bool firstCell, Font appointmentFont)
        {
            PaintDayCell(g, bounds, date, date.Month % 2 == 0, CalendarInfo.SelectedDateRanges.Contains(date));
            g.DrawRectangle(SystemPens.ControlLight, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            if (m_dragAppointment != null && date == m_dragTo && m_dragTo != m_dragFrom)
            {
                using (var pen = new Pen(SystemColors.Highlight, 2) { DashStyle = DashStyle.Dash })
                    g.DrawRectangle(pen, bounds.X + 1, bounds.Y + 1, bounds.Width - 3, bounds.Height - 3);
            }

            string label = date.Day.ToString();
            if (firstCell)
                label = date.ToString("d. MMM yyyy");
            else if (date.Day == 1)
                label = date.ToString("d. MMM");
            bool inRange = date >= CalendarInfo.MinDate && date <= CalendarInfo.MaxDate;
            TextRenderer.DrawText(g, label, Font, new Rectangle(bounds.Left + 2, bounds.Top, bounds.Width - 4, LineHeight), inRange ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);

            int y = bounds.Top + LineHeight;
            foreach (Appointment appointment in CalendarInfo.AppointmentsOn(date))
            {
                if (y + LineHeight > bounds.Bottom)
                {
                    TextRenderer.DrawText(g, "\u2026", Font, new Rectangle(bounds.Right - 16, bounds.Bottom - LineHeight, 14, LineHeight), ForeColor);
                    break;
                }
                var bar = new Rectangle(bounds.Left + 2, y, bounds.Width - 4, LineHeight - 1);
                Appearance appearance = appointment.Appearance.BackColor.IsEmpty ? CalendarLook.AppointmentAppearance : appointment.Appearance;
                if (!appearance.Fill(g, bar, Enabled))
                    g.FillRectangle(SystemBrushes.Info, bar);
                string text = appointment.Subject;
                if (!appointment.AllDayEvent && appointment.StartDateTime.Date == date)
                {
                    string time = appointment.StartDateTime.ToString("HH:mm");
                    if (m_appointmentEndTimeVisible)
                        time += "-" + appointment.EndDateTime.ToString("HH:mm");
                    text = time + " " + text;
                }
                Color foreColor = !appointment.Appearance.ForeColor.IsEmpty ? appointment.Appearance.ForeColor : SystemColors.InfoText;
                TextRenderer.DrawText(g, text, appointmentFont, bar, foreColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (CalendarInfo.SelectedAppointments.Contains(appointment))
                {
                    using (var pen = new Pen(SystemColors.Highlight, 2))
                        g.DrawRectangle(pen, bar.X + 1, bar.Y + 1, bar.Width - 2, bar.Height - 2);
                }
                m_appointmentBounds.Add(new KeyValuePair<Appointment, Rectangle>(appointment, bar));
                y += LineHeight;
            }
        }

        /// <summary>Keeps the first visible week within the weeks of MinDate and MaxDate.</summary>
        private void ScrollTo(DateTime first)
        {
            first = WeekStart(first);
            DateTime latest = WeekStart(CalendarInfo.MaxDate).AddDays(-7 * (m_visibleWeeks - 1));
            if (first > latest)
                first = latest;
            if (first < WeekStart(CalendarInfo.MinDate))
                first = WeekStart(CalendarInfo.MinDate);
            m_firstDate = first;
            Invalidate();
        }

        private void Select(DateTime anchor, DateTime current)
        {
            DateTime first, last;
            SelectionBounds(anchor, current, out first, out last);
            CalendarInfo.SelectedDateRanges.Set(Clamp(first), Clamp(last));
        }

        /// <summary>Moves the appointment by the days, or adds a moved copy of it.</summary>
        private void Drop(Appointment appointment, TimeSpan offset, bool copy)
        {
            if (!copy)
            {
                appointment.StartDateTime += offset;
                appointment.EndDateTime += offset;
                return;
            }
            var duplicate = new Appointment(appointment.StartDateTime + offset, appointment.EndDateTime + offset)
            {
                Subject = appointment.Subject,
                AllDayEvent = appointment.AllDayEvent
            };
            duplicate.Appearance.BackColor = appointment.Appearance.BackColor;
            duplicate.Appearance.ForeColor = appointment.Appearance.ForeColor;
            CalendarInfo.Appointments.Add(duplicate);
        }

        private void OnActivitiesDragComplete(bool canceled)
        {
            if (ActivitiesDragComplete != null)
                ActivitiesDragComplete(this, new ActivitiesDragCompleteEventArgs(canceled));
        }

        private void DeleteSelectedAppointments()
        {
            Appointment[] appointments = CalendarInfo.SelectedAppointments.ToArray().Where(a => !a.Locked).ToArray();
            if (appointments.Length == 0)
                return;
            var e = new BeforeActivitiesDeletedEventArgs();
            if (BeforeActivitiesDeleted != null)
                BeforeActivitiesDeleted(this, e);
            if (e.Cancel)
                return;
            if (e.DisplayPromptMsg && MessageBox.Show(this, "Delete the selected appointments?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            foreach (Appointment appointment in appointments)
                CalendarInfo.Appointments.Remove(appointment);
        }

        private void BeginEdit()
        {
            if (CalendarInfo.SelectedAppointments.Count == 0)
                return;
            Appointment appointment = CalendarInfo.SelectedAppointments[0];
            var shown = m_appointmentBounds.Where(b => b.Key == appointment).ToList();
            if (appointment.Locked || shown.Count == 0)
                return;
            var e = new BeforeAppointmentEditEventArgs();
            if (BeforeAppointmentEdit != null)
                BeforeAppointmentEdit(this, e);
            if (e.Cancel)
                return;
            m_editedAppointment = appointment;
            m_editor = new TextBox { Bounds = shown[0].Value, Text = appointment.Subject, Font = Font };
            m_editor.KeyDown += (sender, args) =>
            {
                if (args.KeyCode == Keys.Enter || args.KeyCode == Keys.Escape)
                    EndEdit(args.KeyCode == Keys.Enter);
            };
            m_editor.LostFocus += (sender, args) => BeginInvoke((Action)(() => EndEdit(true)));
            Controls.Add(m_editor);
            m_editor.Focus();
        }

        private void EndEdit(bool commit)
        {
            if (m_editor == null)
                return;
            TextBox editor = m_editor;
            m_editor = null;
            if (commit)
                m_editedAppointment.Subject = editor.Text;
            Controls.Remove(editor);
            editor.Dispose();
        }

        private DateTime? DateFromPoint(Point point)
        {
            Size cell = CellSize;
            if (point.Y < HeaderHeight || point.X < 0 || point.X >= 7 * cell.Width)
                return null;
            int week = (point.Y - HeaderHeight) / cell.Height;
            return week >= m_visibleWeeks ? (DateTime?)null : m_firstDate.AddDays(7 * week + point.X / cell.Width);
        }

        private Appointment AppointmentFromPoint(Point point)
        {
            return m_appointmentBounds.Where(b => b.Value.Contains(point)).Select(b => b.Key).FirstOrDefault();
        }
    }
}
