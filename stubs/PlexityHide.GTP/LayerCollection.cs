// Stand-in for PlexityHide.GTP (not served): the layers of a Gantt row; the first is always there.
using System.Collections.Generic;

namespace PlexityHide.GTP
{
    public class LayerCollection : List<Layer>
    {
        private readonly GanttRow m_row;

        internal LayerCollection(GanttRow row)
        {
            m_row = row;
            Add(new Layer(row));
        }

        public Layer AddLayer()
        {
            Layer layer = new Layer(m_row);
            Add(layer);
            return layer;
        }
    }
}
