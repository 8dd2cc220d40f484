// Stand-in for PlexityHide.GTP (not served): a bar of a layer from Start to Stop, with its texts.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PlexityHide.GTP
{
    public class TimeItem
    {
        internal TimeItem(Layer layer)
        {
            Layer = layer;
            TimeItemTexts = new List<TimeItemText>();
        }

        internal Layer Layer { get; private set; }

        public virtual DateTime Start { get; set; }

        public virtual DateTime Stop { get; set; }

        public TimeSpan Length
        {
            get { return Stop - Start; }
        }

        public object UserReference { get; set; }

        public TimeItemLayout TimeItemLayout { get; set; }

        public List<TimeItemText> TimeItemTexts { get; private set; }

        public GanttRow GanttRow
        {
            get { return Layer.Row; }
        }

        public Gantt Gantt
        {
            get { return Layer.Row.Gantt; }
        }

        /// <summary>The rectangle of the item in the time item area, between its row's top and bottom.</summary>
        public Rectangle RawRect()
        {
            Rectangle row = GanttRow.GridNode.Rect();
            int left = Gantt.DateScaler.TimeToPixel(Start);
            int right = Gantt.DateScaler.TimeToPixel(Stop);
            TimeItemLayout layout = TimeItemLayout ?? new TimeItemLayout();
            return new Rectangle(left, row.Top + layout.TopInset + Lane * GanttRow.LaneHeight, Math.Max(right - left, 2), GanttRow.LaneHeight - layout.TopInset - layout.BottomInset);
        }

        /// <summary>The rectangle the item is drawn in.</summary>
        public Rectangle DrawRect()
        {
            return RawRect();
        }

        /// <summary>The line of the row the item is drawn on when items of the row overlap.</summary>
        internal int Lane { get; set; }
    }
}
