using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Document
{
    /// <summary>Page footer of three columns of lines (left, middle, right); "[Page]", "[Pages]" and "[Date]" are filled in.</summary>
    public class FooterElement : Element
    {
        public FooterElement(TsDocument doc) : base(doc)
        {
            Left = new List<TextElement>();
            Middle = new List<TextElement>();
            Right = new List<TextElement>();
        }

        public List<TextElement> Left { get; private set; }
        public List<TextElement> Middle { get; private set; }
        public List<TextElement> Right { get; private set; }
        /// <summary>A line is drawn above the footer.</summary>
        public bool Seperator { get; set; }

        public override Type Renderer
        {
            get { return typeof(IFooterElementRenderer); }
        }
    }
}
