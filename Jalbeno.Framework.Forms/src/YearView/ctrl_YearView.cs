/*
 * Shows a calendar year as a grid in a WinForms user control. There is one column per month of a
 * CalendarMatrix, a header row, and 31 day rows, and every cell is painted by an owner-draw
 * handler. Assigning Calender rebuilds the grid, and ResizeGrid sizes it either to fit the control
 * (ResizeMode) or at fixed minimums with scroll bars. Painting reads each day's data from the
 * matrix at (grid row minus one, column) and draws day colors, week labels, appointment lines and
 * exemption bars. The context menu, double-click and Ctrl+C/Ctrl+V turn user actions into the
 * public events. After the edit, new or paste handlers return, the control updates the matrix
 * itself and refreshes the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework.Forms.YearView
{
    public class ctrl_YearView : UserControl, IAppointmentControl
    {
        /// <summary>
        /// Hour from which a lone appointment in a day cell is pushed down one line, so that a
        /// start at 18:00 or later is drawn on the second line.
        /// </summary>
        private const int EveningUntil = 18;
        /// <summary>
        /// Number of month columns, taken from the matrix column count. It stays zero until a
        /// calendar is set, and ResizeGrid does nothing while it is zero.
        /// </summary>
        private int m_monthCount;
        private bool m_resizeMode;
        /// <summary>
        /// Source of all day data. Most handlers dereference it without a check, so they rely on
        /// Calender having been assigned first.
        /// </summary>
        private CalendarMatrix m_calender;
        /// <summary>
        /// Appointments whose runtime type equals this exactly (GetType comparison, so subclasses
        /// do not match) are drawn as vertical bars instead of text lines.
        /// </summary>
        private Type m_exemptionType;
        private Type m_castType;
        /// <summary>
        /// Height of a bold "X" in the font at construction time. It is the unit for the header
        /// height, the day row heights and each appointment line, and it is not recomputed when
        /// Font changes later.
        /// </summary>
        readonly int m_lineHeight;
        private AppointmentYearViewRenderer m_renderer;
        #region Events

        /// <summary>
        /// Raised with the selected period. A handler that sets Appointment on the arguments gets
        /// it placed into the grid, and subscribing also makes the new-entry menu item visible.
        /// </summary>
        public event EventHandler<GetNewEventArgs> GetNewAppointment;
        public event EventHandler<GetNewEventArgs> PasteAppointment;
        /// <summary>
        /// After handlers return, the appointment is removed from every cell by key and placed
        /// again, so date changes made by the handler show up.
        /// </summary>
        public event EventHandler<AppointmentEventArgs> EditAppointment;
        /// <summary>
        /// Handlers can set Cancel on the arguments to keep the appointment in the grid.
        /// </summary>
        public event EventHandler<AppointmentEventArgs> DeleteAppointment;
        /// <summary>
        /// Raising this enables the paste menu item; the pasted appointment itself comes later from
        /// the PasteAppointment handler.
        /// </summary>
        public event EventHandler<AppointmentEventArgs> CopyAppointment;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because the menu items and the grid used below are
        /// created there. m_lineHeight is readonly, so it can only be measured here.
        /// </summary>
        public ctrl_YearView()
        {
            InitializeComponent();
            Renderer = new AppointmentYearViewRenderer();
            m_lineHeight =
                (int)
                CreateGraphics().MeasureString("X", new Font(Font, FontStyle.Bold)).Height;
            // These shortcuts display on the menu items; the keystrokes themselves are also
            // handled in fg_KeyDown.
            SetShortCuts();
        }
	    private void SetShortCuts()
	    {
            tsmiPaste.ShortcutKeys = Keys.V | Keys.Control;
            tsmiCopy.ShortcutKeys = Keys.C | Keys.Control;
	    }

        #region Public Properties

        /// <summary>
        /// The control's current font is handed to the renderer at assignment only.
        /// </summary>
        public AppointmentYearViewRenderer Renderer
        {
            get { return m_renderer; }
            set
            {
                m_renderer = value;
                m_renderer.Font = Font;
            }
        }

        /// <summary>
        /// YearView kann im Subkopf der Sortierzeile die Anzahl von ausgewählten Zeilen 
        /// und die Kumulation von diversen Feldaten pro Monat weisen. Die Werte 
        /// von Property CountAppointments gibt definiert die entsprechende Form.
        /// </summary>
        public CountAppointments CountAppointments { get; set; }

        /// <summary>
        /// Assigning a calendar immediately rebuilds and resizes the grid.
        /// </summary>
        public CalendarMatrix Calender
        {
            get { return m_calender; }
            set
            {
                m_calender = value;
                // A null calendar leaves no month columns, as before the first calendar.
                m_monthCount = value != null ? value.Matrix.NumColumns : 0;
                MakeFromCalender();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type[] CopyableTypes { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type[] DeletableTypes { get; set; }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds 32 rows: row 0 holds month headers and rows 1 to 31 hold days, so grid row r
        /// reads matrix row r - 1. Cell borders are switched off because fg_OwnerDrawCell draws its
        /// own top and left lines.
        /// </summary>
        private void MakeFromCalender()
        {
            fg.Clear();
            fg.Cols.Count = m_monthCount;
            fg.Rows.Count = 32;
            fg.Styles.Normal.Border.Style = BorderStyleEnum.None;
            ResizeGrid();
        }

        public Type CastType
        {
            get { return m_castType; }
            set { m_castType = value; }
        }

        /// <summary>
        /// Drawing data for one exemption bar, gathered while a single day cell is painted.
        /// </summary>
        struct Block
        {
            public Color BackColor { get; set; }
            public bool IsUnconfirmed { get; set; }
            public bool StartsLater { get; set; }
            public bool EndsEarly { get; set; }
        }

        public Type ExemptionType
        {
            get { return m_exemptionType; }
            set { m_exemptionType = value; }
        }

        /// <summary>
        /// True fits all rows and columns into the grid without scroll bars; false restores scroll
        /// bars and uses fixed minimum sizes.
        /// </summary>
        public bool ResizeMode
        {
            get { return m_resizeMode; }
            set
            {
                m_resizeMode = value;
                fg.ScrollBars = value ? ScrollBars.None : ScrollBars.Both;
                ResizeGrid();
            }
        }

        public bool AllowEdit { get; set; }
        public IList<DateTime> SelectedDates
        {
            get
            {
                return new List<DateTime>();
            }
        }

        /// <summary>
        /// Walks every day cell and removes the first appointment with the given key from each
        /// day's list. An appointment spanning several days therefore disappears from all of them.
        /// Row 0 is skipped because it is the header.
        /// </summary>
        private void RemoveAppointment(string key)
        {
            for (int col = 0; col < fg.Cols.Count; col++)
            {
                for (int row = 1; row < fg.Rows.Count; row++)
                {
                    var data = m_calender.Matrix.GetDataByIndex(row - 1, col);
                    if (data != null && data.Apps != null)
                    {
                        var app = data.Apps.FirstOrDefault(a => a.Key == key);
                        if (app != null)
                        data.Apps.Remove(app);
                    }
                }
            }
        }

        /// <summary>
        /// Paints the background first, then either a month header (row 0) or a day cell, and
        /// finally the dark blue top and left edges that replace the disabled grid borders.
        /// </summary>
        private void fg_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            e.DrawCell(DrawCellFlags.Background);

            // In ResizeMode the point size is the grid height divided by 100, clamped to 1..8.25.
            // For example, 600 px gives 6 pt and 1000 px gives 10, which is clamped to 8.25.
            float fontSize = 8.25f;

            if (ResizeMode)
            {
                fontSize = fg.Height / 100f;

                if (fontSize < 1)
                    fontSize = 1;

                if (fontSize > 8.25f)
                    fontSize = 8.25f;
            }

            // Set only when it changes: under Mono each set repaints the grid, which comes back here.
            var font = new Font(Font.FontFamily.Name, fontSize);
            if (!Font.Equals(font))
                Font = font;
            else
                font.Dispose();

            // Header text is the month name. The year is appended in the first column and in every
            // January column, so a range crossing a year boundary labels both years.
            if (e.Row == 0)
            {
                var ym = m_calender.Matrix.GetColumnKeyByIndex(e.Col);
                e.Graphics.FillRectangle(Brushes.Gainsboro, e.Bounds);
                var rect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2,
                    e.Bounds.Width - 4, e.Bounds.Height - 4);

                var format = new StringFormat(StringFormatFlags.NoWrap)
                {
                    Alignment = StringAlignment.Near
                                 };

                var txt = ym.GetMonthName();

                if (e.Col == 0 || ym.Month == 1)
                {
                    txt = txt.AddWithSpace(ym.Year.ToString());
                }

                e.Graphics.DrawString(txt, new Font(Font, FontStyle.Bold), Brushes.Black, rect, format);

                // The count is drawn in parentheses right after the bold title, positioned by
                // measuring the bold title width plus one pixel.
                if (CountAppointments != CountAppointments.None)
                {
                    var verb = e.Graphics.MeasureString(txt, new Font(Font, FontStyle.Bold));
                    txt = "(" + m_calender.GetMonthCountAndSubtotal(CountAppointments, ym) + ")";
                    e.Graphics.DrawString(txt, Font, Brushes.Black, rect.Left + verb.Width + 1, rect.Top, format);
                }
            }
            else
            {
                // A null entry leaves the cell with only its background and edge lines.
                var data = m_calender.Matrix.GetDataByIndex(e.Row - 1, e.Col);
                if (data != null)
                {
                    // The leftmost 20 pixels form the date strip and the rest is the data area;
                    // the same 20-pixel offset places the appointment lines below.
                    if (!data.DayColorsDate.IsEmpty)
                        e.Graphics.FillRectangle(new SolidBrush(data.DayColorsDate.BackColor),
                            new Rectangle(e.Bounds.X, e.Bounds.Y, 20, e.Bounds.Height));

                    if (!data.DayColorsDataArea.IsEmpty)
                        e.Graphics.FillRectangle(new SolidBrush(data.DayColorsDataArea.BackColor),
                            new Rectangle(e.Bounds.X + 20, e.Bounds.Y, e.Bounds.Width - 20, e.Bounds.Height));

                    // Mondays get a small gray right-aligned label built from StartOfWeekTest and
                    // GetKWfromDate. The Saturday and Sunday cases draw nothing extra.
                    switch (data.Date.DayOfWeek)
                    {
                        case DayOfWeek.Monday:

                            var rx = new RectangleF(e.Bounds.X + 2, e.Bounds.Y + 2,
                            e.Bounds.Width - 2, e.Bounds.Height - 4);

                            var fxt = new StringFormat(StringFormatFlags.NoWrap)
                            {
                                Alignment = StringAlignment.Far
                            };

                            e.Graphics.DrawString(string.Format(ctrl_YearView_SR.StartOfWeekTest, DateTimeExtensions.GetKWfromDate(data.Date)),
                                new Font(Font.FontFamily, 6),
                                Brushes.Gray,
                                rx,
                                fxt);

                            break;

                        case DayOfWeek.Sunday:

                        break;

                        case DayOfWeek.Saturday:

                            break;
                    }

                    // "%d" is the single-character custom format for the day number without a
                    // leading zero, for example 5 rather than 05.
                    e.Graphics.DrawString(string.Format("{0:%d}", data.Date),
                                        new Font(Font, FontStyle.Bold),
                                        Brushes.Black,
                                        e.Bounds.X + 2,
                                        e.Bounds.Y + 2);

                    // The leading newline drops the abbreviated weekday one line below the day
                    // number at the same origin, one point smaller but never below 2.
                    e.Graphics.DrawString(string.Format("\n{0:ddd}", data.Date),
                                        new Font(Font.FontFamily, Font.Size > 2 ? Font.Size - 1 : 2),
                                        Brushes.Gray,
                                        e.Bounds.X + 2,
                                        e.Bounds.Y + 2);

                    // Splits the day's appointments: exemption-type entries become bars, and the
                    // rest become text lines. A run of consecutive entries with identical renderer
                    // text collapses into one line marked HasDouble. For example, texts A, A, B
                    // give two lines, while A, B, A give three, because only the previous text is
                    // compared.
                    if (data.Apps != null)
                    {
                        IList<Block> blocks = null;
                        int c = 0;
                        string lastText = null;
                        var items = new List<AppointmentDrawItem>(4);

                        foreach (var app in data.Apps)
                        {
                            if (app.GetType() == m_exemptionType)
                            {
                                // The block list is created only when an exemption appears, and
                                // blocks with an empty color are not added.
                                if (blocks == null) blocks = new List<Block>(2);

                                // IBlockFormat supplies a dedicated bar color; other exemptions
                                // fall back to their normal background color.
                                var blockApp = app as IBlockFormat;
                                var block = new Block()
                                {
                                    BackColor = blockApp != null ? blockApp.BlockBackColor : app.Colors.BackColor
                                };

                                if (block.BackColor != Color.Empty)
                                {
                                    block.IsUnconfirmed = app.AppStatus == eAppStatus.Unconfirmed;
                                    // StartsLater is true when the appointment starts on this day
                                    // at any time other than 00:00; for example, a 14:30 start
                                    // begins the bar 8 px lower. EndsEarly works the same way for
                                    // the end and shortens the bar by 8 px, while an end at
                                    // exactly 00:00 counts as a full day.
                                    block.StartsLater = app.Start.Date == data.Date && app.Start.Hour != 0 ||
                                                        app.Start.Date == data.Date && app.Start.Minute != 0;
                                    block.EndsEarly = app.End.Date == data.Date && app.End.Hour != 0 ||
                                                      app.End.Date == data.Date && app.End.Minute != 0;
                                    blocks.Add(block);
                                }
                            }
                            else
                            {
                                var text = m_renderer.GetText(app);

                                if (lastText == null || lastText != text)
                                {
                                    lastText = text;
                                    var item = new AppointmentDrawItem()
                                               {
                                                   Appointment = app
                                               };
                                    items.Add(item);

                                    // Counts the lines actually drawn; this always matches
                                    // items.Count and drives row growth below.
                                    c++;
                                }
                                else
                                {
                                    items[items.Count - 1].HasDouble = true;
                                }
                            }
                        }

                        if (items.Count > 0)
                        {
                            var y = e.Bounds.Y + 1;

                            // With three lines at m_lineHeight 13, a single 19:00 appointment
                            // starts at Y + 14 instead of Y + 1.
                            if (items.Count == 1 && items[0].Appointment.Start.Hour >= EveningUntil)
                                y += m_lineHeight;

                            foreach (var item in items)
                            {
                                var bounds = new Rectangle(
                                    e.Bounds.X + 20,
                                    y,
                                    e.Bounds.Width - 20,
                                    m_lineHeight);

                                m_renderer.Render(e.Graphics, bounds, item.Appointment, item.HasDouble);
                                y += m_lineHeight;
                            }
                        }

                        // Each bar is an 8 px pen stroke. Bar i is centred at Right - 4 - 8 * i,
                        // so the first sits at Right - 4 and the second at Right - 12. Unconfirmed
                        // blocks use a hatch of white and the block color.
                        if (blocks != null)
                        {
                            for (int i = 0; i < blocks.Count; i++)
                            {
                                var blockPen = blocks[i].IsUnconfirmed
                                                   ? new Pen(
                                                         new HatchBrush(
                                                             HatchStyle.WideUpwardDiagonal,
                                                             Color.White, blocks[i].BackColor), 8)
                                                   : new Pen(blocks[i].BackColor, 8);

                                e.Graphics.DrawLine(blockPen,
                                    e.Bounds.Right - blockPen.Width * 0.5f - 8 * i,
                                    e.Bounds.Y + (blocks[i].StartsLater ? 8 : 0),
                                    e.Bounds.Right - blockPen.Width * 0.5f - 8 * i,
                                    e.Bounds.Bottom + (blocks[i].EndsEarly ? -8 : 0));
                            }
                        }

                        // Rows only grow here and never shrink; for example, 3 lines of 13 px
                        // raise a shorter row to 39 px. ResizeGrid later resets every row to the
                        // common height.
                        if (c > 2 && fg.Rows[e.Row].Height < c * m_lineHeight)
                        {
                            fg.Rows[e.Row].Height = c * m_lineHeight;
                        }
                    }
                }
            }
            e.Graphics.DrawLine(Pens.DarkBlue, e.Bounds.X, e.Bounds.Y, e.Bounds.Right, e.Bounds.Top);
            e.Graphics.DrawLine(Pens.DarkBlue, e.Bounds.X, e.Bounds.Y, e.Bounds.X, e.Bounds.Bottom);
        }

        /// <summary>
        /// One drawn appointment line. HasDouble tells the renderer that following entries with the
        /// same text were merged into it.
        /// </summary>
        private class AppointmentDrawItem
        {
            public bool HasDouble { get; set; }
            public IAppointment Appointment { get; set; }
        }

        private void fg_Resize(object sender, EventArgs e)
        {
            ResizeGrid();
        }

        /// <summary>
        /// Column width is the grid width split across months minus one; for example, 1200 px over
        /// 12 months gives 99, which becomes 100 outside ResizeMode. In ResizeMode the day height
        /// is (grid height - m_lineHeight + 3) / 31; for example, (650 - 16 + 3) / 31 = 20.
        /// Otherwise it is two lines.
        /// </summary>
        private void ResizeGrid()
        {
            if (m_monthCount <= 0) return;

            int width = fg.Width / m_monthCount - 1;
            int height;

            if (m_resizeMode)
                height = (fg.Height - m_lineHeight + 3) / 31;
            else
            {
                if (width < 100)
                    width = 100;

                height = m_lineHeight * 2;
            }
            fg.Styles.EmptyArea.BackColor = Color.White;

            // Explicit heights are also written to every row, overriding any growth made while
            // painting.
            fg.Rows.DefaultSize = height;
            fg.Rows[0].Height = m_lineHeight + 3;

            for (int row = 1; row < fg.Rows.Count; row++)
                fg.Rows[row].Height = height;

            fg.Cols.DefaultSize = width;

            for (int col = 0; col < fg.Cols.Count; col++)
                fg.Cols[col].Width = width;
        }

        /// <summary>
        /// Rebuilds the context menu on every opening and cancels it entirely unless AllowEdit is
        /// set. Old submenus are cleared and click handlers detached first, because each opening
        /// subscribes them again and would otherwise stack duplicates. Several appointments become
        /// submenu entries tagged with their appointment; a single one is tagged onto the top item
        /// itself.
        /// </summary>
        private void ctx_Opening(object sender, CancelEventArgs e)
        {
            if (!AllowEdit)
            {
                e.Cancel = true;
                return;
            }

            var appointments = GetSelectedAppointments();
            tsmiEdit.DropDownItems.Clear();
            tsmiEdit.Click -= tsmi_EditClick;
            tsmiDelete.DropDownItems.Clear();
            tsmiDelete.Click -= tsmi_EditDelete;
            tsmiCopy.DropDownItems.Clear();
            tsmiCopy.Click -= tsmi_CopyAppointment_Click;

            if (appointments != null)
            {
                var copyableAppointments = GetCopyableAppointments(appointments);
                var deletableAppointments = GetDeletableAppointments(appointments);

                if (appointments.Count > 1)
                {
                    tsmiEdit.Text = ctrl_YearView_SR.Edit;

                    foreach (var app in appointments)
                    {
                        var menuItem = new ToolStripMenuItem(m_renderer.GetText(app, ShowTimes.StartAndEnd))
                        {
                            Tag = app
                        };
                        menuItem.Click += tsmi_EditClick;
                        tsmiEdit.DropDownItems.Add(menuItem);
                    }
                }
                else if (appointments.Count > 0)
                {
                    IAppointment app = appointments[0];
                    tsmiEdit.Text = string.Format(ctrl_YearView_SR.EditFormat, app.AppointmentSubject);
                    tsmiEdit.Tag = app;
                    tsmiEdit.Click += tsmi_EditClick;
                }

                InitializeDeleteEntries(deletableAppointments);
                InitializeCopyEntries(copyableAppointments);
                // Edit only shows when someone handles EditAppointment.
                tsmiEdit.Available = EditAppointment != null;
            }
            else
            {
                // A null day list hides every appointment-specific entry; new and paste still
                // depend only on their event subscriptions.
                tsmiEdit.Visible = false;
                tsmiDelete.Visible = false;
                tsmiCopy.Visible = false;
            }
            tsmiNeu.Visible = GetNewAppointment != null;
            tsmiPaste.Visible = PasteAppointment != null;
        }

        /// <summary>
        /// Filters by exact runtime type. Without DeletableTypes the result is null, which hides
        /// the delete entry.
        /// </summary>
        private IList<IAppointment> GetDeletableAppointments(IList<IAppointment> appointments)
        {
            if (DeletableTypes == null || appointments == null)
                return null;

            return appointments.Where(a => DeletableTypes.Contains(a.GetType())).ToList();
        }

        /// <summary>
        /// Visibility starts from whether CopyAppointment has subscribers and is then turned off
        /// for a null or empty list. Submenu entries are labelled with the appointment subject.
        /// </summary>
        private void InitializeCopyEntries(IList<IAppointment> copyableAppointments)
        {
            tsmiCopy.Visible = CopyAppointment != null;

            if (copyableAppointments != null)
            {
                if (copyableAppointments.Count > 1)
                {
                    tsmiCopy.Text = Properties.Resources.ctrl_YearView_CopyAppointmentText;

                    foreach (var app in copyableAppointments)
                    {
                        var menuItem = new ToolStripMenuItem(app.AppointmentSubject)
                        {
                            Tag = app
                        };
                        menuItem.Click += tsmi_CopyAppointment_Click;
                        tsmiCopy.DropDownItems.Add(menuItem);
                    }
                }
                else if (copyableAppointments.Count > 0)
                {
                    IAppointment app = copyableAppointments[0];
                    tsmiCopy.Text = string.Format(Properties.Resources.ctrl_YearView_CopyMenuEntry, app.AppointmentSubject);
                    tsmiCopy.Tag = app;
                    tsmiCopy.Click += tsmi_CopyAppointment_Click;
                }
                else
                {
                    tsmiCopy.Visible = false;
                }
            }
            else
            {
                tsmiCopy.Visible = false;
            }
        }

        /// <summary>
        /// Same pattern as copy, but the submenu labels come from the renderer with start and end
        /// times.
        /// </summary>
        private void InitializeDeleteEntries(IList<IAppointment> deletableAppointments)
        {
            tsmiDelete.Visible = DeleteAppointment != null;

            if (deletableAppointments != null)
            {
                if (deletableAppointments.Count > 1)
                {
                    tsmiDelete.Text = ctrl_YearView_SR.Delete;

                    foreach (var app in deletableAppointments)
                    {
                        var menuItem = new ToolStripMenuItem(m_renderer.GetText(app, ShowTimes.StartAndEnd))
                        {
                            Tag = app
                        };
                        menuItem.Click += tsmi_EditDelete;
                        tsmiDelete.DropDownItems.Add(menuItem);
                    }
                }
                else if (deletableAppointments.Count > 0)
                {
                    IAppointment app = deletableAppointments[0];
                    tsmiDelete.Text = string.Format(ctrl_YearView_SR.DeleteFormat, app.AppointmentSubject);
                    tsmiDelete.Tag = app;
                    tsmiDelete.Click += tsmi_EditDelete;
                }
                else
                {
                    tsmiDelete.Visible = false;
                }
            }
            else
            {
                tsmiDelete.Visible = false;
            }
        }

        /// <summary>
        /// These handlers read the target from the Tag that ctx_Opening stored on the clicked item.
        /// </summary>
        private void tsmi_CopyAppointment_Click(object sender, EventArgs e)
        {
            OnCopyAppointment((IAppointment)((ToolStripMenuItem)sender).Tag);
        }

        private void tsmi_EditClick(object sender, EventArgs e)
        {
            OnEditAppointment((IAppointment)((ToolStripMenuItem)sender).Tag);
        }

        private void tsmi_EditDelete(object sender, EventArgs e)
        {
            OnDeleteAppointment((IAppointment)((ToolStripMenuItem)sender).Tag);
        }

        /// <summary>
        /// Builds an end-exclusive period from the current cell to the selection end, swapping the
        /// two if the selection runs backwards. Selecting days 10 through 12 gives 10 up to 13.
        /// </summary>
        private void tsmiNeu_Click(object sender, EventArgs e)
        {
            var start = m_calender.Matrix.GetDataByIndex(fg.Row - 1, fg.Col);
            var end = m_calender.Matrix.GetDataByIndex(fg.RowSel - 1, fg.ColSel);
            if (start != null && end != null)
            {
                if (start.Date <= end.Date)
                    OnNewAppointment(new Zeitraum(start.Date, end.Date.AddDays(1)));
                else
                    OnNewAppointment(new Zeitraum(end.Date, start.Date.AddDays(1)));
            }
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            DoPaste();
        }

        /// <summary>
        /// Uses the same period rule as the new-entry item, so Ctrl+V and the menu paste into the
        /// same range.
        /// </summary>
        private void DoPaste()
        {
            var start = m_calender.Matrix.GetDataByIndex(fg.Row - 1, fg.Col);
            var end = m_calender.Matrix.GetDataByIndex(fg.RowSel - 1, fg.ColSel);
            if (start != null && end != null)
            {
                if (start.Date <= end.Date)
                    OnPasteAppointment(new Zeitraum(start.Date, end.Date.AddDays(1)));
                else
                    OnPasteAppointment(new Zeitraum(end.Date, start.Date.AddDays(1)));
            }
        }

        /// <summary>
        /// Offsets by the fixed row count instead of a literal 1; with the single header row both
        /// give the same matrix row.
        /// </summary>
        private IList<IAppointment> GetSelectedAppointments()
        {
            var day = m_calender.Matrix.GetDataByIndex(fg.Row - fg.Rows.Fixed, fg.Col);
            return day == null ? null : day.Apps;
        }

        /// <summary>
        /// Exact type matching as in GetDeletableAppointments. A null CopyableTypes disables
        /// copying both from the menu and by Ctrl+C.
        /// </summary>
        private IList<IAppointment> GetCopyableAppointments(IEnumerable<IAppointment> appointments)
        {
            if (CopyableTypes == null || appointments == null)
                return null;

            return appointments.Where(a => CopyableTypes.Contains(a.GetType())).ToList();
        }

        /// <summary>
        /// Unlike delete, there is no cancel check: once handlers return, the appointment is always
        /// removed by key and re-inserted into the matrix.
        /// </summary>
        protected void OnEditAppointment(IAppointment app)
        {
            if (EditAppointment == null) return;

            EditAppointment(this, new AppointmentEventArgs(app));
            RemoveAppointment(app.Key);
            m_calender.SetAppointmentinCell(new List<IAppointment>() { app });
            fg.Refresh();
        }

        /// <summary>
        /// Removal happens only when no handler set Cancel; without subscribers nothing happens at
        /// all.
        /// </summary>
        protected void OnDeleteAppointment(IAppointment app)
        {
            if (DeleteAppointment == null) return;

            var eventArgs = new AppointmentEventArgs(app);
            DeleteAppointment(this, eventArgs);

            if (eventArgs.Cancel) return;

            RemoveAppointment(app.Key);
            fg.Refresh();
        }

        private void OnCopyAppointment(IAppointment app)
        {
            if (CopyAppointment == null) return;

            CopyAppointment(this, new AppointmentEventArgs(app));
            tsmiPaste.Enabled = true;
        }

        /// <summary>
        /// The grid changes only if a handler supplied an appointment on the arguments.
        /// </summary>
        protected void OnNewAppointment(Zeitraum period)
        {
            if (GetNewAppointment == null) return;

            var app = new GetNewEventArgs(period);
            GetNewAppointment(this, app);

            if (app != null && app.Appointment != null)
            {
                m_calender.SetAppointmentinCell(app.Appointment);
                fg.Refresh();
            }
        }

        protected void OnPasteAppointment(Zeitraum period)
        {
            if (PasteAppointment != null)
            {
                var app = new GetNewEventArgs(period);
                PasteAppointment(this, app);

                if (app != null && app.Appointment != null)
                {
                    m_calender.SetAppointmentinCell(app.Appointment);
                    fg.Refresh();
                }
            }
        }

        /// <summary>
        /// Ctrl+C copies directly when exactly one copyable appointment sits in the current cell.
        /// With several, it opens the menu at the cell with the copy submenu dropped down; opening
        /// the menu runs ctx_Opening, which fills that submenu first. Ctrl+V pastes into the
        /// current selection.
        /// </summary>
        private void fg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                var appointments = GetSelectedAppointments();

                if (appointments == null || appointments.Count == 0)
                    return;

                var copyableAppointments = GetCopyableAppointments(appointments);

                if (copyableAppointments == null || copyableAppointments.Count == 0)
                    return;

                if (copyableAppointments.Count == 1)
                {
                    OnCopyAppointment(copyableAppointments[0]);
                }
                else
                {
                    ctx.Show(fg, fg.GetCellRect(fg.Row, fg.Col).Location);
                    tsmiCopy.ShowDropDown();
                }
            }

            if (e.Control && e.KeyCode == Keys.V) DoPaste();
        }

        /// <summary>
        /// A day without an appointment list starts a new one-day appointment, and exactly one
        /// appointment opens it for editing. Any other count, including an empty list, shows the
        /// context menu at the mouse position.
        /// </summary>
        private void fg_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var day = m_calender.Matrix.GetDataByIndex(fg.Row - 1, fg.Col);
            if (day == null) return;

            if (day.Apps == null)
            {
                OnNewAppointment(new Zeitraum(day.Date, day.Date.AddDays(1)));
            }
            else
            {
                if (day.Apps.Count == 1)
                    OnEditAppointment(day.Apps[0]);
                else
                    ctx.Show(fg, e.Location);
            }
        }

        /// <summary>
        /// Right-clicking moves the current cell to the clicked cell so that the menu acts on it.
        /// Fixed cells are ignored, and an existing multi-cell selection is kept so new and paste
        /// can use the whole range.
        /// </summary>
        private void fg_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            if (fg.MouseCol < fg.Cols.Fixed || fg.MouseRow < fg.Rows.Fixed) return;
            if (fg.Row != fg.RowSel || fg.Col != fg.ColSel) return;

            fg.Row = fg.MouseRow;
            fg.Col = fg.MouseCol;
        }

        #endregion

        #region GUI stuff

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The components container owns the context menu and is disposed along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Owner-draw mode is what routes all painting through fg_OwnerDrawCell. Clicks for edit,
        /// delete and copy are not wired here, because ctx_Opening attaches them for each opening.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_YearView));
            this.fg = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ctx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiNeu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.ctx.SuspendLayout();
            this.SuspendLayout();
            // 
            // fg
            // 
            this.fg.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fg.AllowEditing = false;
            this.fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.fg.AutoGenerateColumns = false;
            resources.ApplyResources(this.fg, "fg");
            this.fg.ContextMenuStrip = this.ctx;
            this.fg.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fg.ExtendLastCol = true;
            this.fg.Name = "fg";
            this.fg.Rows.Count = 1;
            this.fg.Rows.DefaultSize = 17;
            this.fg.ShowSortPosition = C1.Win.C1FlexGrid.ShowSortPositionEnum.None;
            this.fg.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fg_OwnerDrawCell);
            this.fg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fg_KeyDown);
            this.fg.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fg_MouseDoubleClick);
            this.fg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fg_MouseDown);
            this.fg.Resize += new System.EventHandler(this.fg_Resize);
            // 
            // ctx
            // 
            this.ctx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNeu,
            this.tsmiEdit,
            this.tsmiDelete,
            this.toolStripSeparator1,
            this.tsmiCopy,
            this.tsmiPaste});
            this.ctx.Name = "ctx";
            resources.ApplyResources(this.ctx, "ctx");
            this.ctx.Opening += new System.ComponentModel.CancelEventHandler(this.ctx_Opening);
            // 
            // tsmiNeu
            // 
            resources.ApplyResources(this.tsmiNeu, "tsmiNeu");
            this.tsmiNeu.Name = "tsmiNeu";
            this.tsmiNeu.Click += new System.EventHandler(this.tsmiNeu_Click);
            // 
            // tsmiEdit
            // 
            resources.ApplyResources(this.tsmiEdit, "tsmiEdit");
            this.tsmiEdit.Name = "tsmiEdit";
            // 
            // tsmiDelete
            // 
            resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
            this.tsmiDelete.Name = "tsmiDelete";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmiCopy
            // 
            resources.ApplyResources(this.tsmiCopy, "tsmiCopy");
            this.tsmiCopy.Name = "tsmiCopy";
            // 
            // tsmiPaste
            // 
            resources.ApplyResources(this.tsmiPaste, "tsmiPaste");
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // ctrl_YearView
            // 
            this.Controls.Add(this.fg);
            this.Name = "ctrl_YearView";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.ctx.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Grid and menu items created in InitializeComponent; the menu item texts are overwritten
        /// at runtime by ctx_Opening.
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid fg;
        private System.Windows.Forms.ContextMenuStrip ctx;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiNeu;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        #endregion
    }
}
