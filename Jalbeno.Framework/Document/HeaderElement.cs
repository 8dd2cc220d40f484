using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Document
{
    /// <summary>Page header of three columns of lines (left, middle, right); "[Page]", "[Pages]" and "[Date]" are filled in.</summary>
    public class HeaderElement : Element
    {
        public HeaderElement(TsDocument doc) : base(doc)
        {
            Left = new List<TextElement>();
            Middle = new List<TextElement>();
            Right = new List<TextElement>();
        }

        public List<TextElement> Left { get; private set; }
        public List<TextElement> Middle { get; private set; }
        public List<TextElement> Right { get; private set; }

        public override Type Renderer
        {
            get { return typeof(IHeaderElementRenderer); }
        }
    }
}
