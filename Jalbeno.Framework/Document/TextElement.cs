using System;
using System.Drawing;

namespace Jalbeno.Framework.Document
{
    /// <summary>A text; with a size (millimeters) it is placed as a box at its position inside a cell.</summary>
    public class TextElement : Element
    {
        public TextElement(TsDocument doc) : base(doc)
        {
            IsLine = true;
            Text = string.Empty;
        }

        public TextElement(TsDocument doc, string text) : this(doc)
        {
            Text = text;
        }

        /// <summary>The text stands on its own line(s) when the document writes one line per text element.</summary>
        public bool IsLine { get; set; }
        public SizeF Size { get; set; }
        public PointF Position { get; set; }

        public override Type Renderer
        {
            get { return typeof(ITextElementRenderer); }
        }
    }
}
