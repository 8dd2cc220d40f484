// Stand-in for ComponentOne C1FlexGrid: a named set of cell formats; values not set here are taken
// from the parent style (Normal for added styles).
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    public partial class CellStyle
    {
        /// <summary>
        /// The colour, font and alignment getters return the value set on this style, else the
        /// parent's, else a fixed default (for Font, the grid's font, then Control.DefaultFont);
        /// their setters store the value and repaint through Changed, which does nothing on a clone
        /// since it has no grid.
        /// </summary>
        private Color? m_backColor;
        private Color? m_foreColor;
        private Font m_font;
        private ImageAlignEnum? m_imageAlign;
        internal C1FlexGridBase Grid;

        internal CellStyle(string name, CellStyle parent, C1FlexGridBase grid)
        {
            Name = name;
            Parent = parent;
            Grid = grid;
            Border = new CellBorder(this);
        }

        public string Name { get; private set; }

        internal CellStyle Parent { get; private set; }

        public CellBorder Border { get; private set; }

        public Color BackColor
        {
            get { return m_backColor ?? (Parent != null ? Parent.BackColor : SystemColors.Window); }
            set { m_backColor = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return m_foreColor ?? (Parent != null ? Parent.ForeColor : SystemColors.WindowText); }
            set { m_foreColor = value; Changed(); }
        }

        public Font Font
        {
            get { return m_font ?? (Parent != null ? Parent.Font : (Grid != null ? Grid.Font : System.Windows.Forms.Control.DefaultFont)); }
            set { m_font = value; Changed(); }
        }

        public System.Type DataType { get; set; }

        /// <summary>The format of the values (as for string.Format "{0:format}").</summary>
        public string Format { get; set; }

        internal TextAlignEnum? m_textAlign;

        public TextAlignEnum TextAlign
        {
            get { return m_textAlign ?? (Parent != null ? Parent.TextAlign : TextAlignEnum.LeftCenter); }
            set { m_textAlign = value; Changed(); }
        }

        public TextDirectionEnum TextDirection { get; set; }

        public ImageAlignEnum ImageAlign
        {
            get { return m_imageAlign ?? (Parent != null ? Parent.ImageAlign : ImageAlignEnum.LeftCenter); }
            set { m_imageAlign = value; Changed(); }
        }

        /// <summary>
        /// A copy with the same name and values, not part of any collection; changing it changes
        /// no cell.
        /// </summary>
        public CellStyle Clone()
        {
            var clone = new CellStyle(Name, Parent, null)
            {
                m_backColor = m_backColor,
                m_foreColor = m_foreColor,
                m_font = m_font,
                m_imageAlign = m_imageAlign,
                m_textAlign = m_textAlign,
                DataType = DataType,
                Format = Format,
                TextDirection = TextDirection
            };
            clone.Border.m_style = Border.m_style;
            return clone;
        }

        internal void Changed()
        {
            if (Grid != null) Grid.Invalidate();
        }
    }
}
