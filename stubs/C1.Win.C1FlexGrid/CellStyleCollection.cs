// Stand-in for ComponentOne C1FlexGrid: the grid's named cell styles with the built-in ones.
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public partial class CellStyleCollection
    {
        private readonly C1FlexGridBase m_grid;
        private readonly Dictionary<string, CellStyle> m_styles = new Dictionary<string, CellStyle>();

        internal CellStyleCollection(C1FlexGridBase grid)
        {
            m_grid = grid;
            Normal = Add("Normal", (CellStyle)null);
            Fixed = Add("Fixed", Normal);
            Fixed.BackColor = SystemColors.Control;
            Highlight = Add("Highlight", Normal);
            Highlight.BackColor = SystemColors.Highlight;
            Highlight.ForeColor = SystemColors.HighlightText;
            Focus = Add("Focus", Normal);
            Frozen = Add("Frozen", Normal);
            Editor = Add("Editor", Normal);
            EmptyArea = Add("EmptyArea", Normal);
            EmptyArea.BackColor = SystemColors.AppWorkspace;
            EmptyArea.Border.Style = BorderStyleEnum.None;
            Add("Subtotal0", Normal).BackColor = SystemColors.ControlLight;
            Add("Subtotal1", Normal).BackColor = SystemColors.ControlLight;
        }

        /// <summary>Adds a style based on the given one; an existing style of that name is returned.</summary>
        public CellStyle Add(string name, CellStyle basedOn)
        {
            if (Contains(name)) return m_styles[name];
            var style = new CellStyle(name, basedOn, m_grid);
            m_styles[name] = style;
            return style;
        }

        public CellStyle Normal { get; private set; }
        public CellStyle Fixed { get; private set; }
        public CellStyle Highlight { get; private set; }
        public CellStyle Focus { get; private set; }
        public CellStyle Frozen { get; private set; }
        public CellStyle Editor { get; private set; }
        public CellStyle EmptyArea { get; private set; }

        /// <summary>Null when there is no style of that name.</summary>
        public CellStyle this[string name]
        {
            get
            {
                CellStyle style;
                return name != null && m_styles.TryGetValue(name, out style) ? style : null;
            }
        }

        public bool Contains(string name)
        {
            return name != null && m_styles.ContainsKey(name);
        }

        /// <summary>Adds a style based on Normal; an existing style of that name is returned.</summary>
        public CellStyle Add(string name)
        {
            return Contains(name) ? m_styles[name] : Add(name, Normal);
        }

        /// <summary>Adds a style based on the style of the name (Normal when there is none).</summary>
        public CellStyle Add(string name, string basedOn)
        {
            return Add(name, this[basedOn] ?? Normal);
        }
    }
}
