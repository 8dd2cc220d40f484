// Stand-in for PlexityHide.GTP (not served): the area right of the grid where the time items of the
// visible rows are drawn, hovered, moved and resized with the mouse.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PlexityHide.GTP
{
    public class TimeItemArea : Control
    {
        private const int ResizeMargin = 4;

        private TimeItem m_dragItem;
        private int m_dragX;
        private DragKind m_dragKind;
        private TimeItem m_hoverItem;

        private enum DragKind { None, Move, East, West }

        internal TimeItemArea(Gantt gantt)
        {
            Gantt = gantt;
            DoubleBuffered = true;
            BackColor = Color.White;
            AllowDrop = true;
        }

        internal Gantt Gantt { get; private set; }

        /// <summary>The time item at the point (of this area), the one drawn last first.</summary>
        internal TimeItem ItemAt(int x, int y)
        {
            GanttRow row = Gantt.GanttRowFromY(y);
            return row == null ? null : row.TimeItems.LastOrDefault(i => i.DrawRect().Contains(x, y));
        }

        internal void CancelDrag()
        {
            m_dragItem = null;
            m_dragKind = DragKind.None;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Gantt.RaisePaintBackground(new OffscreenDraw(0, 0, Width, Height), new OffscreenDrawArgs(e.Graphics));
            using (StringFormat format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter })
            {
                foreach (GridNode node in Gantt.Grid.VisibleNodes)
                {
                    foreach (TimeItem item in node.Row.TimeItems.ToList())
                    {
                        Gantt.RaiseTimeItemEvent(Gantt.DrawRectOverrideHandlers, item, TimeSpan.Zero);
                        Rectangle rect = item.DrawRect();
                        if (rect.Bottom < 0 || rect.Top > Height || rect.Right < 0 || rect.Left > Width)
                        {
                            continue;
                        }
                        TimeItemLayout layout = item.TimeItemLayout ?? new TimeItemLayout();
                        using (Brush brush = layout.CreateBrush(rect))
                        using (Pen frame = new Pen(layout.FrameColor))
                        {
                            e.Graphics.FillRectangle(brush, rect);
                            e.Graphics.DrawRectangle(frame, rect);
                        }
                        foreach (TimeItemText text in item.TimeItemTexts.Where(t => !string.IsNullOrEmpty(t.Text)))
                        {
                            TimeItemTextLayout textLayout = text.TimeItemTextLayout ?? new TimeItemTextLayout();
                            format.Alignment = textLayout.HorzAlign;
                            format.LineAlignment = textLayout.VertAlign;
                            format.FormatFlags = textLayout.NoWrap ? StringFormatFlags.NoWrap : 0;
                            using (Brush brush = new SolidBrush(textLayout.Color))
                            {
                                e.Graphics.DrawString(text.Text, textLayout.Font, brush, rect, format);
                            }
                        }
                    }
                }
            }
            if (Gantt.TodayLine)
            {
                int x = Gantt.DateScaler.TimeToPixel(DateTime.Now);
                using (Pen pen = new Pen(Gantt.TodayLineColor))
                {
                    e.Graphics.DrawLine(pen, x, 0, x, Height);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Gantt.RaiseMouseDown(e);
            TimeItem item = e.Button == MouseButtons.Left ? ItemAt(e.X, e.Y) : null;
            if (item == null || item.TimeItemLayout == null)
            {
                return;
            }
            Rectangle rect = item.DrawRect();
            if (item.TimeItemLayout.AllowResizeEast && e.X >= rect.Right - ResizeMargin)
            {
                m_dragKind = DragKind.East;
            }
            else if (item.TimeItemLayout.AllowResizeWest && e.X <= rect.Left + ResizeMargin)
            {
                m_dragKind = DragKind.West;
            }
            else if (item.TimeItemLayout.AllowMove)
            {
                m_dragKind = DragKind.Move;
            }
            else
            {
                return;
            }
            m_dragItem = item;
            m_dragX = e.X;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragItem != null)
            {
                return;
            }
            TimeItem item = ItemAt(e.X, e.Y);
            if (item != m_hoverItem)
            {
                m_hoverItem = item;
                Gantt.RaiseTimeItemEvent(Gantt.HooverHandlers, item, TimeSpan.Zero);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            TimeItem item = m_dragItem;
            DragKind kind = m_dragKind;
            CancelDrag();
            if (item != null && e.X != m_dragX)
            {
                TimeSpan diff = Gantt.DateScaler.PixelToTime(e.X) - Gantt.DateScaler.PixelToTime(m_dragX);
                // Only a shift in time reaches ApplyDrag, and no target row is passed, so a drop
                // never moves the item to another row. The library, by contrast, lets an item with
                // AllowChangeRow set be dragged to another row.
                Gantt.ApplyDrag(item, kind == DragKind.Move ? 0 : kind == DragKind.East ? 1 : -1, diff);
            }
            base.OnMouseUp(e);
            Gantt.RaiseMouseUp(e);
        }
    }
}
