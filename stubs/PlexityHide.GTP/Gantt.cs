// Stand-in for PlexityHide.GTP (not served): the Gantt control: a node grid on the left, a date scaler
// and the time item area on the right. Nodes and time items are made from bound lists, and each is
// announced to the handlers (OnEachListItemWhenDataBound_*). RegisterRuntimeKey takes the key and
// leaves the control unlicensed, as no key is to be had.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PlexityHide.GTP
{
    public class Gantt : UserControl
    {
        private readonly Splitter m_splitter;
        private bool m_initialized;

        public Gantt()
        {
            TimeItemLayouts = new TimeItemLayoutCollection();
            TimeItemTextLayouts = new TimeItemTextLayoutCollection();
            TimeItemArea = new TimeItemArea(this) { Dock = DockStyle.Fill };
            DateScaler = new DateScaler(this) { Dock = DockStyle.Top, Height = 30 };
            Grid = new Grid(this) { Dock = DockStyle.Left, Width = 200 };
            m_splitter = new Splitter { Dock = DockStyle.Left };
            Panel right = new Panel { Dock = DockStyle.Fill };
            right.Controls.Add(TimeItemArea);
            right.Controls.Add(DateScaler);
            Controls.Add(right);
            Controls.Add(m_splitter);
            Controls.Add(Grid);
            TimeItemArea.MouseWheel += (sender, e) => Grid.ScrollbarNodes.Value = Math.Max(0, Math.Min(Grid.ScrollbarNodes.Maximum, Grid.ScrollbarNodes.Value - Math.Sign(e.Delta)));
            TimeItemArea.Resize += (sender, e) => TimeItemArea.Invalidate();
            m_initialized = true;
        }

        public Gantt(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public Grid Grid { get; private set; }

        public DateScaler DateScaler { get; private set; }

        public TimeItemArea TimeItemArea { get; private set; }

        /// <summary>The settings of the grid (the grid itself).</summary>
        public Grid GridProperties
        {
            get { return Grid; }
        }

        /// <summary>The settings of the date scaler (the scaler itself).</summary>
        public DateScaler DateScalerProperties
        {
            get { return DateScaler; }
        }

        public TimeItemLayoutCollection TimeItemLayouts { get; private set; }

        public TimeItemTextLayoutCollection TimeItemTextLayouts { get; private set; }

        public int GridWidth
        {
            get { return Grid.Width; }
            set { Grid.Width = value; }
        }

        public int DateScalerHeight
        {
            get { return DateScaler.Height; }
            set { DateScaler.Height = value; }
        }

        public ContextMenuStrip ContextMenuStripTimeItemArea
        {
            get { return TimeItemArea.ContextMenuStrip; }
            set { TimeItemArea.ContextMenuStrip = value; }
        }

        public TimeItem FocusedTimeItem { get; set; }
        public bool AutoScrollGridEnable { get; set; }
        public bool AutoScrollTimeEnable { get; set; }
        public bool CollisionDetectionSyncron { get; set; }
        public bool DrawPyjamas { get; set; }
        public Color PyjamasColor { get; set; }
        public Color PyjamasGradientColor { get; set; }
        public ImageList ImageList { get; set; }
        public bool ScheduleMode { get; set; }
        public bool TimeMoveMarkerDate { get; set; }
        public bool TimeMoveMarkerRow { get; set; }
        public bool TodayLine { get; set; }
        public Color TodayLineColor { get; set; }
        public bool TurnOffAllCollisionDetect { get; set; }
        public bool VerticalDayStripes { get; set; }
        public Color VerticalDayStripesColor { get; set; }
        public NonLinearTime.TimeResolution VerticalDayStripesHighestResolution { get; set; }
        public NonLinearTime.TimeResolution VerticalDayStripesLowestResolution { get; set; }
        public bool[] VerticalDayStripes_Days { get; set; }
        public bool VerticalLines { get; set; }
        public Color VerticalLinesColor { get; set; }

        public event EventHandler OnDateScalerScaleChangeEvent;
        public event EachListItemWhenDataBoundHandler OnEachListItemWhenDataBound_GridNode;
        public event EachListItemWhenDataBoundHandler OnEachListItemWhenDataBound_TimeItem;
        public event MouseEventHandler OnTimeItemAreaMouseDown;
        public event MouseEventHandler OnTimeItemAreaMouseUp;
        public event OffscreenDrawEvent OnTimeItemAreaPaintBackground;
        public event TimeItemEvent OnTimeItem_AfterMove;
        public event TimeItemEvent OnTimeItem_BeforeMove;
        public event TimeItemEvent OnTimeItem_DrawRectOverride;
        public event TimeItemEvent OnTimeItem_Hoover;
        public event TimeItemEvent OnTimeItem_StartValueResize;
        public event TimeItemEvent OnTimeItem_StopValueResize;

        /// <summary>Takes the runtime key; the control works the same without one (no key is valid here).</summary>
        public void RegisterRuntimeKey(string runtimeKey, string registrationName)
        {
        }

        public static GanttRow GanttRowFromGridNode(GridNode node)
        {
            return GanttRow.FromGridNode(node);
        }

        /// <summary>The row at the height y of the time item area.</summary>
        public GanttRow GanttRowFromY(int y)
        {
            GridNode node = Grid.NodeFromY(y + Grid.HeaderHeight);
            return node == null ? null : node.Row;
        }

        public GanttRow GanttRowFromPoint(Point point)
        {
            return GanttRowFromY(point.Y);
        }

        public TimeItem TimeItemFromPoint(int x, int y)
        {
            return TimeItemArea.ItemAt(x, y);
        }

        /// <summary>Stops a move or resize the mouse has begun.</summary>
        public void MouseMoveCancel()
        {
            TimeItemArea.CancelDrag();
        }

        internal TimeItemEvent DrawRectOverrideHandlers
        {
            get { return OnTimeItem_DrawRectOverride; }
        }

        internal TimeItemEvent HooverHandlers
        {
            get { return OnTimeItem_Hoover; }
        }

        internal void Relayout()
        {
            if (m_initialized)
            {
                Grid.Relayout();
            }
        }

        internal void OnScaleChanged()
        {
            if (OnDateScalerScaleChangeEvent != null)
            {
                OnDateScalerScaleChangeEvent(DateScaler, EventArgs.Empty);
            }
            TimeItemArea.Invalidate();
        }

        internal void RaiseGridNodeBound(GridNode node, object item)
        {
            if (OnEachListItemWhenDataBound_GridNode != null)
            {
                OnEachListItemWhenDataBound_GridNode(this, new EachListItemWhenDataBoundArgs(node, item));
            }
        }

        internal void RaiseTimeItemBound(TimeItem timeItem, object item)
        {
            if (OnEachListItemWhenDataBound_TimeItem != null)
            {
                OnEachListItemWhenDataBound_TimeItem(this, new EachListItemWhenDataBoundArgs(timeItem, item));
            }
        }

        internal TimeItemEventArgs RaiseTimeItemEvent(TimeItemEvent handlers, TimeItem item, TimeSpan diff)
        {
            TimeItemEventArgs args = new TimeItemEventArgs(item, diff);
            if (handlers != null)
            {
                handlers(this, args);
            }
            return args;
        }

        internal void RaisePaintBackground(OffscreenDraw draw, OffscreenDrawArgs args)
        {
            if (OnTimeItemAreaPaintBackground != null)
            {
                OnTimeItemAreaPaintBackground(draw, args);
            }
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            if (OnTimeItemAreaMouseDown != null)
            {
                OnTimeItemAreaMouseDown(TimeItemArea, e);
            }
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            if (OnTimeItemAreaMouseUp != null)
            {
                OnTimeItemAreaMouseUp(TimeItemArea, e);
            }
        }

        /// <summary>
        /// A move (edge 0) or a resize of the end (1) or the start (-1) by the mouse: the handlers
        /// may change the difference of a resize; a move is announced before and after.
        /// </summary>
        internal void ApplyDrag(TimeItem item, int edge, TimeSpan diff)
        {
            if (edge == 0)
            {
                RaiseTimeItemEvent(OnTimeItem_BeforeMove, item, diff);
                item.Start += diff;
                item.Stop += diff;
                RaiseTimeItemEvent(OnTimeItem_AfterMove, item, diff);
            }
            else if (edge > 0)
            {
                TimeSpan used = RaiseTimeItemEvent(OnTimeItem_StopValueResize, item, diff).Diff;
                item.Stop += used;
            }
            else
            {
                TimeSpan used = RaiseTimeItemEvent(OnTimeItem_StartValueResize, item, diff).Diff;
                item.Start += used;
            }
            Relayout();
        }
    }
}
