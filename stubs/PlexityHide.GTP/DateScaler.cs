// Stand-in for PlexityHide.GTP (not served): the time scale above the time item area, from StartTime
// to StopTime over its width (days and hours written on it), with buttons that pan the scale.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PlexityHide.GTP
{
    public class DateScaler : Control
    {
        private DateTime m_startTime = DateTime.Today;
        private DateTime m_stopTime = DateTime.Today.AddDays(7);

        internal DateScaler(Gantt gantt)
        {
            Gantt = gantt;
            DoubleBuffered = true;
            BackColor = SystemColors.Control;
            LowerBound = DateTime.MinValue;
            UpperBound = DateTime.MaxValue;
            CultureInfoDateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
            BackwardPan = new Button { Text = "<", Dock = DockStyle.Left, Width = 20 };
            ForwardPan = new Button { Text = ">", Dock = DockStyle.Right, Width = 20 };
            BackwardPan.Click += (sender, e) => Pan(-1);
            ForwardPan.Click += (sender, e) => Pan(1);
            Controls.Add(BackwardPan);
            Controls.Add(ForwardPan);
        }

        internal Gantt Gantt { get; private set; }

        public Button BackwardPan { get; private set; }

        public Button ForwardPan { get; private set; }

        public DateTime StartTime
        {
            get { return m_startTime; }
            set { TimeSpanSet(value, m_stopTime); }
        }

        public DateTime StopTime
        {
            get { return m_stopTime; }
            set { TimeSpanSet(m_startTime, value); }
        }

        public DateTime LowerBound { get; set; }
        public DateTime UpperBound { get; set; }
        public DateTimeFormatInfo CultureInfoDateTimeFormat { get; set; }
        public Color FishEyeColor { get; set; }
        public bool FishEyeenabled { get; set; }
        public FishEyeMagnification FishEyeMagnification { get; set; }
        public Color MarkerTextColor { get; set; }
        public ResizingType ResizeType { get; set; }
        public Color ScaleMarkerColor { get; set; }
        public bool ShowWeekNumbers { get; set; }
        public Color SpanTextColor { get; set; }
        public DayOfWeek StartOfWeek { get; set; }
        public bool UseDayNumbersNotWeeks { get; set; }

        /// <summary>Shows the span from start to stop; the Gantt announces the change of scale.</summary>
        public void TimeSpanSet(DateTime start, DateTime stop)
        {
            if (stop <= start)
            {
                return;
            }
            m_startTime = start;
            m_stopTime = stop;
            Invalidate();
            Gantt.OnScaleChanged();
        }

        private int AreaWidth
        {
            get { return Math.Max(Gantt.TimeItemArea.Width, 1); }
        }

        public int TimeToPixel(DateTime time)
        {
            double ticks = (m_stopTime - m_startTime).Ticks;
            return (int)Math.Round((time - m_startTime).Ticks / ticks * AreaWidth);
        }

        public DateTime PixelToTime(int x)
        {
            return m_startTime.AddTicks((long)((m_stopTime - m_startTime).Ticks * (double)x / AreaWidth));
        }

        /// <summary>The time rounded to the nearest multiple of the span (from midnight).</summary>
        public DateTime SnapTime(DateTime time, TimeSpan span)
        {
            if (span.Ticks <= 0)
            {
                return time;
            }
            long ticks = (time - time.Date).Ticks;
            return time.Date.AddTicks((long)Math.Round((double)ticks / span.Ticks) * span.Ticks);
        }

        private void Pan(int direction)
        {
            TimeSpan step = TimeSpan.FromTicks((m_stopTime - m_startTime).Ticks / 2 * direction);
            DateTime start = m_startTime + step;
            DateTime stop = m_stopTime + step;
            if (start >= LowerBound && stop <= UpperBound)
            {
                TimeSpanSet(start, stop);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TimeSpan span = m_stopTime - m_startTime;
            bool hours = span.TotalDays <= 3;
            DateTime mark = hours ? new DateTime(m_startTime.Year, m_startTime.Month, m_startTime.Day, m_startTime.Hour, 0, 0) : m_startTime.Date;
            int labelEvery = hours ? Math.Max(1, (int)(span.TotalHours * 40 / AreaWidth) + 1) : Math.Max(1, (int)(span.TotalDays * 40 / AreaWidth) + 1);
            int count = 0;
            using (Pen pen = new Pen(ForeColor))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                for (; mark < m_stopTime; mark = hours ? mark.AddHours(1) : mark.AddDays(1), count++)
                {
                    int x = TimeToPixel(mark);
                    e.Graphics.DrawLine(pen, x, Height - 5, x, Height);
                    if (count % labelEvery == 0)
                    {
                        string text = hours ? mark.ToString("HH:mm", CultureInfoDateTimeFormat) : mark.ToString(UseDayNumbersNotWeeks ? "ddd dd" : "dd.MM.", CultureInfoDateTimeFormat);
                        e.Graphics.DrawString(text, Font, brush, x + 2, 2);
                    }
                }
            }
        }
    }
}
