/*
 * Plain mutable value types that describe grid cells. CellData carries one cell's text, image,
 * tooltip, tag and colors, and turns its back color into a ready-made fill brush. GridCellStyle
 * holds shared styling and builds a descriptive string from its set properties. It caches that
 * string until any setter clears it. UnitCoordinates pairs three column/row positions with no
 * checks. Because all three are structs, assigning one copies its fields, so changes made to a
 * copy do not reach the original.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.GridManager
{
    public struct CellData
    {
        /// <summary>
        /// Default instance: null strings, font, image and brush, Color.Empty colors, and Regular
        /// font style.
        /// </summary>
        public static readonly CellData Empty;

        private String m_value;
        private Font m_font;
        private Color m_backColor;
        private Color m_foreColor;

        private SolidBrush m_brush;
        private Image m_image;
        private string m_style;
        private string m_toolTip;
        /// <summary>
        /// When set, this callback wins over any stored tooltip text; it receives the current Tag
        /// each time ToolTip is read.
        /// </summary>
        public Func<object, string> ToolTipCallback { get; set; }

        public String ToolTip
        {
            set { m_toolTip = value; }
            // The text is computed on every read, so a callback can show text that follows changes
            // to Tag without resetting ToolTip.
            get
            {
                if (ToolTipCallback != null)
                {
                    return ToolTipCallback(m_tag);
                }
                else
                {
                    return m_toolTip;
                }
            }
        }

        public Image Image
        {
            set { m_image = value; }
            get { return m_image; }
        }

        public bool IsImageRightAlignent { set; get; }

        private object m_tag;

        public object Tag
        {
            set { m_tag = value; }
            get { return m_tag; }
        }


        public String Style
        {
            set { m_style = value; }
            get { return m_style; }
        }

        public String Value
        {
            set { m_value = value; }
            get { return m_value; }
        }

        public Font Font
        {
            set { m_font = value; }
            get { return m_font; }
        }

        public Color BackColor
        {
            get { return m_backColor; }
            set
            {
                m_backColor = value;
                // A brush is made only for a color that ARGBEquals does not match to Color.Empty
                // or Color.Transparent; otherwise Brush becomes null. This lets painting code skip
                // the fill when Brush is null.
                if (!value.ARGBEquals(Color.Empty) && !value.ARGBEquals(Color.Transparent))
                {
                    Brush = new SolidBrush(value);
                }
                else
                {
                    Brush = null;
                }
            }
        }

        public Color ForeColor
        {
            set { m_foreColor = value; }
            get { return m_foreColor; }
        }

        /// <summary>
        /// Read-only from outside; it changes only through the BackColor setter, and each new color
        /// creates a new SolidBrush.
        /// </summary>
        public SolidBrush Brush
        {
            get
            {
                return m_brush;
            }
            private set
            {
                if (value != m_brush)
                {
                    m_brush = value;
                }
            }
        }

        public FontStyle FontStyle { set; get; }
    }


    /// <summary>
    /// Font and FontStyle exclude each other, because each setter resets the other. Every setter
    /// also clears the cached string that ToString returns.
    /// </summary>
    public struct GridCellStyle
    {
        private Color m_backColor;
        private Font m_font;
        private Color m_foreColor;
        private FontStyle m_fontStyle;
        private BorderType m_borderType;
        private string m_name;
        private string m_internalName;


        public Color BackColor
        {
            set
            {
                m_backColor = value;
                m_internalName = null;
            }

            get
            {
                return m_backColor;
            }
        }

        public Font Font
        {
            set
            {
                m_font = value;
                m_internalName = null;
                // A full Font already carries its style, so the separate FontStyle goes back to
                // Regular. Example: set FontStyle to Italic and then a Font, and FontStyle reads
                // Regular.
                m_fontStyle = FontStyle.Regular;
            }
            get
            {
                return m_font;
            }
        }

        public FontStyle FontStyle
        {
            set
            {
                m_fontStyle = value;
                m_internalName = null;
                // Dropping the Font means the last one set wins. Example: set a Font and then
                // FontStyle to Bold, and Font becomes null, leaving only " FontStyle:Bold" in
                // ToString.
                m_font = null;
            }
            get
            {
                return m_fontStyle;
            }
        }

        public BorderType BorderType
        {
            set
            {
                m_borderType = value;
                m_internalName = null;
            }
            get
            {
                return m_borderType;
            }
        }

        public Color ForeColor
        {
            set
            {
                m_foreColor = value;
                m_internalName = null;
            }
            get
            {
                return m_foreColor;
            }
        }


        public string Name
        {
            set
            {
                m_name = value;
                m_internalName = null;
            }
            get
            {
                return m_name;
            }
        }


        /// <summary>
        /// Builds the string lazily and reuses it until a setter clears it. It starts from Name, or
        /// an empty string, and appends only the parts that are not defaults. Example: Name
        /// "Header" with BackColor white, whose ARGB is -1, gives "Header BC:-1". When called on a
        /// copy, the cache is stored only in that copy.
        /// </summary>
        public override string ToString()
        {
            if (m_internalName == null)
            {
                m_internalName = Name ?? string.Empty;
                if (!BackColor.Equals(Color.Empty))
                {
                    m_internalName = m_internalName + " BC:" + BackColor.ToArgb().ToString();
                }
                if (!ForeColor.Equals(Color.Empty))
                {
                    m_internalName = m_internalName + " FC:" + ForeColor.ToArgb().ToString();
                }
                if (Font != null)
                {
                    // The font part lists name, size, unit and style, so two fonts that differ in
                    // any of these give different strings.
                    m_internalName = m_internalName + " Font:" + Font.Name + " " + Font.Size.ToString() + Font.Unit.ToString() + " " + Font.Style.ToString();
                }
                if (FontStyle != FontStyle.Regular)
                {
                    m_internalName = m_internalName + " FontStyle:" + FontStyle.ToString();
                }
                if (BorderType != BorderType.Normal)
                {
                    m_internalName = m_internalName + " BorderType:" + BorderType.ToString();
                }
            }
            return m_internalName;
        }
    }

    /// <summary>
    /// Three column/row pairs for one position: relative, data, and unit start. Each defaults to 0
    /// and accepts any value.
    /// </summary>
    public struct UnitCoordinates
    {
        private int m_relativeColumn;
        private int m_relativeRow;

        private int m_dataColumn;
        private int m_dataRow;

        private int m_unitStartColumn;
        private int m_unitStartRow;

        public int RelativeColumn
        {
            set { m_relativeColumn = value; }
            get { return m_relativeColumn; }
        }

        public int RelativeRow
        {
            set { m_relativeRow = value; }
            get { return m_relativeRow; }
        }

        public int DataColumn
        {
            set { m_dataColumn = value; }
            get { return m_dataColumn; }
        }

        public int DataRow
        {
            set { m_dataRow = value; }
            get { return m_dataRow; }
        }

        public int UnitStartColumn
        {
            set { m_unitStartColumn = value; }
            get { return m_unitStartColumn; }
        }

        public int UnitStartRow
        {
            set { m_unitStartRow = value; }
            get { return m_unitStartRow; }
        }

    }
}
