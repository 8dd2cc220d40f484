// Stand-in for PlexityHide.GTP (not served): the time items of a grid node, in layers.
using System.Collections.Generic;
using System.Linq;

namespace PlexityHide.GTP
{
    public class GanttRow
    {
        internal GanttRow(GridNode node)
        {
            GridNode = node;
            Layers = new LayerCollection(this);
            IncreaseRow_SuggestedHeightPerItem = 15;
        }

        public static GanttRow FromGridNode(GridNode node)
        {
            return node == null ? null : node.Row;
        }

        public GridNode GridNode { get; private set; }

        public LayerCollection Layers { get; private set; }

        public Gantt Gantt
        {
            get { return GridNode.Grid.Gantt; }
        }

        public bool CollisionDetect { get; set; }
        public bool CollisionDetectBetweenLayers { get; set; }
        public bool CollisionDetect_UseConflictAreas { get; set; }
        public bool IncreaseRowHeightOnCollision { get; set; }
        public int IncreaseRow_SuggestedHeightPerItem { get; set; }

        /// <summary>The height of a line of items.</summary>
        internal int LaneHeight { get; private set; }

        internal IEnumerable<TimeItem> TimeItems
        {
            get { return Layers.SelectMany(l => l.TimeItems); }
        }

        /// <summary>
        /// Puts overlapping items on lines of their own (within a layer, or across the layers when
        /// CollisionDetectBetweenLayers) and returns the height the row needs.
        /// </summary>
        internal int Arrange(int baseHeight)
        {
            int lanes = 1;
            IEnumerable<IEnumerable<TimeItem>> groups = CollisionDetectBetweenLayers ? new[] { TimeItems } : Layers.Select(l => (IEnumerable<TimeItem>)l.TimeItems);
            foreach (IEnumerable<TimeItem> group in groups)
            {
                List<System.DateTime> laneEnds = new List<System.DateTime>();
                foreach (TimeItem item in group.OrderBy(i => i.Start))
                {
                    int lane = CollisionDetect ? laneEnds.FindIndex(end => end <= item.Start) : 0;
                    if (lane < 0)
                    {
                        lane = laneEnds.Count;
                        laneEnds.Add(item.Stop);
                    }
                    else if (laneEnds.Count == 0)
                    {
                        laneEnds.Add(item.Stop);
                    }
                    else
                    {
                        laneEnds[lane] = item.Stop;
                    }
                    item.Lane = lane;
                }
                lanes = System.Math.Max(lanes, laneEnds.Count);
            }
            if (lanes == 1 || !IncreaseRowHeightOnCollision)
            {
                LaneHeight = baseHeight / lanes;
                return baseHeight;
            }
            LaneHeight = System.Math.Max(IncreaseRow_SuggestedHeightPerItem, 12);
            return System.Math.Max(baseHeight, lanes * LaneHeight);
        }
    }
}
